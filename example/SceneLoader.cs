/*
 * Builds the objects of each scene for Engine.Load, which calls Build once the old scene is
 * cleared. Build picks a builder by scene name. Each builder makes objects through Add, Obj,
 * Button and Bar, then wires them by assigning components to each other's public fields. Set does
 * this by reflection where a field name carries a number. Buttons hold the name of the method
 * their target receives, which lets Program's press command reach the managers. Prefab gives
 * placeholders a tag and a collider so that contacts with them reach Character as triggers or
 * collisions.
 */
using System;
using ThinksquirrelSoftware.Thinkscroller;
using UnityEngine;

/// <summary>
/// Builds each scene as its scene file would: the objects, their components and the values of
/// their public fields. No art ships, so prefabs are blank placeholders.
/// </summary>
public static class SceneLoader
{
    /// <summary>
    /// Only these names build anything; a LoadLevel to any other name throws here at the end of the
    /// frame that asked for it.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash": Splash(); break;
            // The three pages share one layout: a Back button whose message goes to the
            // ShopManager object.
            case "Intro": case "About": case "Help": Page(); break;
            case "Home": Home(); break;
            case "mainGame": case "mainGame2": Game(); break;
            case "Shop": Shop(); break;
            default: throw new ArgumentException("no scene " + scene);
        }
    }

    static void Splash()
    {
        // The left operand is evaluated first, so SplashScreen enters the scene list ahead of
        // Background, and Start and Update run in that order.
        Add<SplashScreen>("SplashScreen").Background = Add<SpriteRenderer>("Background");
    }

    static void Page()
    {
        Button("Back", Add<ShopManager>("ShopManager"));
    }

    static void Home()
    {
        // A single AudioManager is shared by the home menu and the settings panel.
        AudioManager audio = Audio();
        MusicManager music = Add<MusicManager>("MusicManager");
        music.audio = music.gameObject.AddComponent<AudioSource>();
        HomeManager home = Add<HomeManager>("HomeManager");
        home.audioManager = audio;
        // Play, Shop and Setting target HomeManager, so "press Play" calls HomeManager.Play.
        foreach (string name in new[] { "Play", "Shop", "Setting" }) Button(name, home);
        SettingControll setting = Add<SettingControll>("SettingPanel");
        setting.audioManager = audio;
        setting.barMusic = Bar("MusicBar", setting);
        setting.barSFX = Bar("SFXBar", setting);
        // Back, About and Help are children of the panel and target it, so they are pressable only
        // while the panel is active.
        foreach (string name in new[] { "Back", "About", "Help" }) Button(name, setting, setting);
        home.settingPanel = setting.gameObject;
        // The panel starts hidden. After "press Setting", the frame Command then plays runs
        // HomeManager.Update, which shows the panel and makes its buttons pressable.
        home.settingPanel.SetActive(false);
    }

    static void Game()
    {
        // These are statics that outlive a scene load, so every game scene resets them here.
        SpawnEnemy.startRange = 2;
        SpawnEnemy.endRange = 4;
        LevelManager level = Add<LevelManager>("LevelManager");
        level.currentLife = 3;
        // This builds fields level0 to level11. Set needs a public field of each exact name, and
        // these prefabs from Engine.Prefab have no tag and no collider.
        for (int i = 0; i < 12; i++) Set(level, "level" + i, Engine.Prefab("level" + i));
        level.rageModeLevel = Engine.Prefab("rageModeLevel");
        // The rigidbody takes the jump velocity. The collider is not a trigger, so Hit's choice
        // depends on the other object's collider. The renderer is what Twinkle toggles.
        Character character = Add<Character>("Character");
        character.gameObject.AddComponent<Rigidbody>();
        character.gameObject.AddComponent<Collider>();
        character.gameObject.AddComponent<Renderer>();
        level.character = character;
        level.characterObj = character.gameObject;
        level.help = new GameObject("TapToStart");
        level.effectRageMode = new GameObject("EffectRageMode");
        level.flash = new GameObject("Flash");
        level.layerX = Add<ScrollLayer>("LayerX");
        level.layerY = Add<ScrollLayer>("LayerY");
        level.scoreText = Add<tk2dTextMesh>("Score");
        level.coinText = Add<tk2dTextMesh>("Coin");
        level.progressBar = Add<tk2dUIProgressBar>("RageBar");
        level.pointLight = Add<Light>("PointLight");
        level.audioManager = Audio();

        Result result = Add<Result>("ResultBoard");
        // The five text fields are named by string and filled by reflection; each label object is
        // a child of the board.
        foreach (string name in new[] { "highNewScoreText", "highScoreLabel", "coinLabel", "distanceLabel", "killLabel" })
            Set(result, name, Add<tk2dTextMesh>(name, result));
        result.effectHightScore = Add<tk2dSpriteAnimator>("effectHightScore", result);
        result.effectHightScore.gameObject.AddComponent<Renderer>();
        // These buttons are children of the board, which is hidden below, so they cannot be
        // pressed until something activates it.
        foreach (string name in new[] { "RePlay", "GotoMenu", "GotoShop" }) Button(name, result, result);
        level.resultObj = result.gameObject;
        level.resultObj.SetActive(false);

        Add<sc>("Background").gameObject.AddComponent<Renderer>();
        Add<sc1>("Grass").gameObject.AddComponent<Renderer>();
        // Boom and hole placeholders share the Enemy tag, so contacts with them count as
        // obstacles; Base is the ground that starts the run.
        Add<SpawnBase>("SpawnBase").BasePrefab = Prefab("base", "Base");
        Add<SpawnEnemy>("SpawnEnemy").enemyPrefab = Prefab("enemy", "Enemy");
        Add<SpawnDog>("SpawnDog").enemyPrefab = Prefab("dog", "Dog");
        Add<SpawnBoom>("SpawnBoom").enemyPrefab = Prefab("boom", "Enemy");
        Add<SpawnHole>("SpawnHole").enemyPrefab = Prefab("hole", "Enemy");
        Add<SpawnItem>("SpawnItem").itemPrefab = Prefab("item", "Item");
        Add<ObstacleEffect>("ObstacleEffect");
    }

    static void Shop()
    {
        ShopController shop = Add<ShopController>("Shop");
        shop.audioManager = Audio();
        shop.textCoin = Add<tk2dTextMesh>("Coin");
        // Each i from 1 to 4 fills textCost, buyItem and selectBuy with the same number; the
        // selection marker starts hidden.
        for (int i = 1; i <= 4; i++)
        {
            Set(shop, "textCost" + i, Add<tk2dTextMesh>("Cost" + i));
            Set(shop, "buyItem" + i, Button("BuyItem" + i, shop));
            GameObject selected = new GameObject("SelectBuy" + i);
            selected.SetActive(false);
            Set(shop, "selectBuy" + i, selected);
        }
        foreach (string name in new[] { "NextItem", "PreItem", "NextCategory", "PreCategory" }) Button(name, shop);
        // The back button's message is "BackButton", so its target must have a method of that
        // name.
        Button("BackButton", shop).gameObject.AddComponent<ScaleBackButton>();
        shop.confirmBuyItem = new GameObject("ConfirmBuyItem");
        // The confirm and not-enough-coin objects are not deactivated here, so their buttons can
        // be pressed straight after the load.
        Button("YesButton", shop, shop.confirmBuyItem.transform);
        Button("CancelButton", shop, shop.confirmBuyItem.transform);
        shop.notEnoughCoin = new GameObject("NotEnoughCoin");
        Button("OkButton", shop, shop.notEnoughCoin.transform);
        shop.effectBuyItem = new GameObject("EffectBuyItem");
    }

    static GameObject Obj(string name, Component parent = null)
    {
        GameObject g = new GameObject(name);
        // A parent only links transforms; activeInHierarchy then follows it, and positions are not
        // offset.
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        // Every component gets an object of its own, named as given.
        return Obj(name, parent).AddComponent<T>();
    }

    static tk2dButton Button(string message, Component target, Component parent = null)
    {
        // The object's name and its message are the same string, which is what "press NAME"
        // matches against.
        tk2dButton button = Add<tk2dButton>(message, parent);
        button.targetObject = target.gameObject;
        button.messageName = message;
        return button;
    }

    static tk2dUIScrollbar Bar(string name, Component parent)
    {
        tk2dUIScrollbar bar = Add<tk2dUIScrollbar>(name, parent);
        bar.thumbTransform = Obj(name + "Thumb", bar).transform;
        // The progress bar shares the scrollbar's object, and Slide writes its Value.
        bar.highlightProgressBar = bar.gameObject.AddComponent<tk2dUIProgressBar>();
        return bar;
    }

    // Coins, items and level triggers are triggers; ground and obstacles collide.
    public static GameObject Prefab(string name, string tag)
    {
        // Engine.Prefab keeps the object out of the scene, so the prefab itself is never found by
        // tag; only its instances are.
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        // Any other tag, such as Dog or Base, gets a solid collider.
        prefab.AddComponent<Collider>().isTrigger = tag == "Coin" || tag == "Item" || tag == "Level";
        return prefab;
    }

    static AudioManager Audio()
    {
        AudioManager audio = Add<AudioManager>("AudioManager");
        audio.audio = audio.gameObject.AddComponent<AudioSource>();
        // Naming the clips lets the line PlayOneShot writes say which sound played.
        audio.dieSound = new AudioClip { name = "die" };
        audio.selectSound = new AudioClip { name = "select" };
        audio.popupSound = new AudioClip { name = "popup" };
        return audio;
    }

    static void Set(object target, string field, object value)
    {
        // GetField looks only at public instance fields; a misspelt name gives null here and
        // throws.
        target.GetType().GetField(field).SetValue(target, value);
    }
}
