/*
 * Declares four serializable enums that choose the label engine and how points, lines and polygons
 * are written out.
 */
using System;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using System.Runtime.Versioning;


namespace Dalsatra.SmartExporter.Settings
{
    [Serializable]
    public enum LabelEngine
    {
        /// <summary>
        /// First member, so value 0, the value an unset field of this type holds.
        /// </summary>
        ArcMapEngineToASingleLayer,
        SmartExporterEngineToSeparateLayers
    }
    [Serializable]
    public enum PointOutputFormat
    {
        /// <summary>
        /// Value 0, hence the default for an unset point format.
        /// </summary>
        ConvertToPolygonsIfPossible,
        ExportAsPoint,
        ExportAsEmptyCircle,
        ExportAsFilledTriangle,
        ExportAsFilledSquare,
        ExportAsFilledDiamond
    }
    [Serializable]
    public enum LineOutputFormat
    {
        MultipleLinesPerFeatureAsNeeded,
        SingleLineWithWidth,
        SingleThinLine
    }
    [Serializable]
    public enum PolygonOutputFormat
    {
        /// <summary>
        /// Value 0, so the default polygon output.
        /// </summary>
        FillAsHatchAndOutlineAsPolyline,
        FillAsHatchAndNoOutline,
        NoFillAndOutlineAsPolyline,
        JustAThinClosedPolyline
    }
}
