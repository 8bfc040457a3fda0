// Stand-in for the ArcGIS host's geoprocessing interop types (esriSystem, Geodatabase, DataSourcesFile,
// Geoprocessing) that the 001 declarations use but do not declare: plain managed types. Nothing calls
// their members, so they are declared empty; 001's [ComImport] classes only list them.
namespace ESRI.ArcGIS.esriSystem
{
	/// <summary>
	/// Every type here declares no members, unlike the ArcObjects ones (IArray, for one, has Count,
	/// Element and Add), so any member used through these names fails to compile.
	/// </summary>
	public interface IArray { }
	public interface UID { }
	public interface IName { }
	public interface IXMLSerialize { }
	public interface IXMLSerializeData { }
	public interface IPersistStream { }
	public interface IStream { }
	public struct _ULARGE_INTEGER { }
}

namespace ESRI.ArcGIS.Geodatabase
{
	public interface IGPValue { }
	public interface IGPDataType { }
	public interface IGPDomain { }
	public interface IGPMessage { }
	public interface IGPMessages { }
	public interface IGPName { }
	public interface IEnumGPName { }
	public interface IDETable { }
	public interface IField { }
	public interface IWorkspace { }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
	public interface IGPLayer { }
}

namespace ESRI.ArcGIS.Geoprocessing
{
	public interface IGPParameter { }
	public interface IGPEnvironmentManager { }
	public interface IEnumGPEnvironment { }
	public interface IGPPoint { }
	public interface IGpEnumObject { }
	public interface IGPEnvelope { }
	public interface IGPEnvelopeType { }
	public interface IGPStringType { }
	public interface IGPEnvironment { }
	public interface IGPRasterGDBEnvCompressionType { }
	public interface IGPRasterGDBEnvPyramid3 { }
	public interface IGPRasterGDBEnvPyramidType { }
	public interface IGPRasterGDBEnvStatistics { }
	public interface IGPRasterGDBEnvStatisticsType { }

	public interface GPEncryptedString { }
	public interface GPEncryptedStringType { }
	public interface GPEnvelope { }
	public interface GPEnvelopeType { }
	public interface GPEnvironment { }
	public interface GPRasterGDBEnvCompressionType { }
	public interface GPRasterGDBEnvPyramid { }
	public interface GPRasterGDBEnvPyramidType { }
	public interface GPRasterGDBEnvStatistics { }
	public interface GPRasterGDBEnvStatisticsType { }
	public interface GPUpgradeCacheStorageFormat { }
	public interface GPUpgradeCacheStorageFormatWorker { }
	public interface GPUpgradeMapServerCacheStorageFormat { }
	public interface GPServerCachingManageMapCacheTiles { }
	public interface GPServerCachingManageMapCacheTilesWorker { }
	public interface GPServerCachingValidateMapCacheTiles { }
	public interface GPServerCachingValidateMapCacheTilesWorker { }
}
