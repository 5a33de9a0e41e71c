// Stand-in for the three Poly2Tri types that src/Poly2Tri/Triangulation/Triangulatable.cs names.
// Nothing triangulates here: they are empty, so that the interface compiles.
namespace Poly2Tri.Triangulation
{
    public class TriangulationPoint { }
    public class TriangulationContext { }
}

namespace Poly2Tri.Triangulation.Delaunay
{
    public class DelaunayTriangle { }
}
