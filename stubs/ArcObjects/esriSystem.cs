// Stand-in for the ArcGIS host's ESRI.ArcGIS.esriSystem assembly (not the real library): plain managed
// types with only the members that the plug-in and the geoprocessing declarations call or implement.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
	public enum esriUnits
	{
		esriUnknownUnits, esriInches, esriPoints, esriFeet, esriYards, esriMiles, esriNauticalMiles,
		esriMillimeters, esriCentimeters, esriMeters, esriKilometers, esriDecimalDegrees, esriDecimeters, esriUnitsLast
	}

	public interface IClone
	{
		IClone Clone();
		bool IsEqual(IClone other);
	}

	public interface IProgressor
	{
		string Message { get; set; }
		void Show();
		void Hide();
	}

	public interface IStepProgressor : IProgressor
	{
	}

	public interface ITrackCancel
	{
		IProgressor Progressor { get; set; }
		bool Continue();
		void Cancel();
	}

	public interface IUnitConverter
	{
		double ConvertUnits(double value, esriUnits inUnits, esriUnits outUnits);
	}

	/// <summary>Converts between linear units with their real factors; degrees and unknown units pass through.</summary>
	public class UnitConverterClass : IUnitConverter
	{
		static double Metres(esriUnits units)
		{
			switch (units)
			{
				case esriUnits.esriInches: return 0.0254;
				case esriUnits.esriPoints: return 0.0254 / 72.0;
				case esriUnits.esriFeet: return 0.3048;
				case esriUnits.esriYards: return 0.9144;
				case esriUnits.esriMiles: return 1609.344;
				case esriUnits.esriNauticalMiles: return 1852.0;
				case esriUnits.esriMillimeters: return 0.001;
				case esriUnits.esriCentimeters: return 0.01;
				case esriUnits.esriMeters: return 1.0;
				case esriUnits.esriKilometers: return 1000.0;
				case esriUnits.esriDecimeters: return 0.1;
				default: return double.NaN;
			}
		}

		public double ConvertUnits(double value, esriUnits inUnits, esriUnits outUnits)
		{
			double from = Metres(inUnits), to = Metres(outUnits);
			if (inUnits == outUnits || double.IsNaN(from) || double.IsNaN(to))
				return value;
			return value * from / to;
		}
	}

	public interface IVariantArray
	{
		int Count { get; }
		object get_Element(int index);
		int Add(object element);
	}

	public class VarArrayClass : IVariantArray
	{
		readonly List<object> items = new List<object>();
		public int Count { get { return items.Count; } }
		public object get_Element(int index) { return items[index]; }
		public int Add(object element) { items.Add(element); return items.Count - 1; }
	}

	public interface ISet
	{
		int Count { get; }
		void Add(object unk);
		void Reset();
		object Next();
	}

	public class SetClass : ISet
	{
		readonly List<object> items = new List<object>();
		int position;
		public int Count { get { return items.Count; } }
		public void Add(object unk) { items.Add(unk); }
		public void Reset() { position = 0; }
		public object Next() { return position < items.Count ? items[position++] : null; }
	}
}
