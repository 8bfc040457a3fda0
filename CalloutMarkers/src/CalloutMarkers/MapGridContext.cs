/*
 * Holds a map frame, the map it shows, a map grid, and a point that callers can set later. The map
 * is read from the frame once, in the constructor, and the point stays null until SetPoint is
 * called.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace CalloutMarkers
{
    internal class MapGridContext
    {
        private readonly IMapFrame mapFrame;
        private readonly IMap map;
        private readonly IMapGrid grid;
        private IPoint point;

        public MapGridContext(IMapFrame frame, IMapGrid grid)
        {
            this.mapFrame = frame;
            this.map = GetMapFrame().Map;
            this.grid = grid;
        }

        public IMapFrame GetMapFrame()
        {
            return mapFrame;
        }

        public IMap GetMap()
        {
            return map;
        }

        public IMapGrid GetMapGrid()
        {
            return grid;
        }

        public IPoint GetPoint()
        {
            return point;
        }

        public void SetPoint(IPoint point)
        {
            this.point = point;
        }
    }
}
