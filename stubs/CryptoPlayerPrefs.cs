// Stand-in for the CryptoPlayerPrefs package: plain values kept in PlayerPrefs, nothing encrypted.
using UnityEngine;

public static class CryptoPlayerPrefs
{
    public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static void Save() { PlayerPrefs.Save(); }
}
