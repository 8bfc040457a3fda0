/*
 * Declares what export code asks of its context: a cancellation check and the ArcObjects cancel
 * tracker, units, settings, a ScriptLoader for output, and one export call per shape kind, each
 * taking ArcGIS geometry, its symbol and an ExportDisplay.
 */
namespace CalloutMarkers
{
    internal interface IExportContext
    {
        bool IsCancelled();

        ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel();

        ESRI.ArcGIS.esriSystem.esriUnits Units();

        ExportOptions GetSettings();

        ScriptLoader Output();

        void ExportPoint(ESRI.ArcGIS.Geometry.IPoint point, ESRI.ArcGIS.Display.IMarkerSymbol symbol, ExportDisplay display);

        void ExportPolygon(ESRI.ArcGIS.Geometry.IPolygon polygon, ESRI.ArcGIS.Display.IFillSymbol symbol, ExportDisplay display);

        /// <summary>
        /// Takes any IPolycurve, so a polygon boundary may pass here as well as a polyline.
        /// </summary>
        void ExportPolyline(ESRI.ArcGIS.Geometry.IPolycurve polyline, ESRI.ArcGIS.Display.ILineSymbol symbol, ExportDisplay display);

        void ExportText(ESRI.ArcGIS.Geometry.IPoint point, string text, ESRI.ArcGIS.Display.ITextSymbol symbol, ExportDisplay display);

        void ExportTextInEnvelope(ESRI.ArcGIS.Geometry.IEnvelope envelope, string text, ESRI.ArcGIS.Display.ITextSymbol symbol, ExportDisplay display);

        /// <summary>
        /// Ends the export and writes the output; aborted tells whether the run failed or was
        /// cancelled.
        /// </summary>
        void Finish(bool aborted);
    }
}
