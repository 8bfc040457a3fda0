namespace CalloutMarkers
{
    /// <summary>
    /// Contract each export step writes through, so geometry, symbol and display go to one shared
    /// output.
    /// </summary>
    internal interface IExportContext
    {
        bool Enabled();

        ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel();

        ESRI.ArcGIS.esriSystem.esriUnits Units();

        ExportOptions GetSettings();

        ScriptLoader Output();

        void ExportPoint(ESRI.ArcGIS.Geometry.IPoint point, ESRI.ArcGIS.Display.IMarkerSymbol symbol, ExportDisplay display);

        void ExportPolygon(ESRI.ArcGIS.Geometry.IPolygon polygon, ESRI.ArcGIS.Display.IFillSymbol symbol, ExportDisplay display);

        void ExportPolyline(ESRI.ArcGIS.Geometry.IPolycurve polyline, ESRI.ArcGIS.Display.ILineSymbol symbol, ExportDisplay display);

        void ExportText(ESRI.ArcGIS.Geometry.IPoint point, string text, ESRI.ArcGIS.Display.ITextSymbol symbol, ExportDisplay display);

        void ExportTextInEnvelope(ESRI.ArcGIS.Geometry.IEnvelope envelope, string text, ESRI.ArcGIS.Display.ITextSymbol symbol, ExportDisplay display);

        /// <summary>
        /// Lets a caller switch export on or off; Enabled reports the current state.
        /// </summary>
        void SetEnabled(bool enabled);
    }
}
