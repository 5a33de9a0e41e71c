/*
 * Declares what a shape must offer to be triangulated: it lists its points, collects the triangles
 * produced, states its mode, and sets up a triangulation context before the work begins. The enum
 * below names those modes.
 */
using System.Collections.Generic;
using Poly2Tri.Triangulation.Delaunay;

namespace Poly2Tri.Triangulation
{
    public interface Triangulatable
    {
        IList<TriangulationPoint> Points { get; }
        IList<DelaunayTriangle> Triangles { get; }
        TriangulationMode TriangulationMode { get; }
        void PrepareTriangulation( TriangulationContext tcx );
        void AddTriangle( Poly2Tri.Triangulation.Delaunay.DelaunayTriangle t );
        void AddTriangles( IEnumerable<Poly2Tri.Triangulation.Delaunay.DelaunayTriangle> list );
        void ClearTriangles();
    }

    public enum TriangulationMode
    {
        /// <summary>
        /// Explicit values fix each mode's number at 0, 1 and 2.
        /// </summary>
        Unconstrained = 0,
        Constrained = 1,
        Polygon = 2
    }
}
