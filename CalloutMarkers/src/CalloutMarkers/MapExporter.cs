/*
 * Exports an ArcMap document through a DxfExporter context, drawing either the active page layout
 * with its frames or one selected map. ExportDocument shows license and map-unit warnings, opens a
 * progress dialog and builds the context. It then calls DrawMap directly for a data view, or walks
 * the page graphics with DrawGraphicsContainer, which recurses into groups and calls DrawMap for
 * each map frame. Each canvas sits in a small scope object whose methods serve as callbacks that
 * build a clip region and draw a framed notice. Drawing steps poll IsCancelled and return early,
 * while finally blocks restore clip geometry, drawing state and PauseDrawing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using Strings;

namespace CalloutMarkers
{
	internal class MapExporter
	{
		/// <summary>
		/// Returns true only when the export was neither cancelled nor failed; errors are shown in
		/// a message box instead of being thrown. When nParts is non-zero, the dialog title shows
		/// the part as nPart + 1 of nParts. For example, nParts 3 and nPart 1 show part 2 of 3.
		/// </summary>
		public static bool ExportDocument(IMxDocument mxDocument, ExportOptions options, string sExportPath, int nParts = 0, int nPart = -1)
		{
			bool forceAbort = false;
			bool failed = false;
			// Warnings appear for a single export (default nPart -1) and for the first part (0),
			// so a multi-part run prompts only once.
			if (nPart < 1)
			{
				if (!LicenseManager.IsLicensed())
				{
					MessageBox.Show(MapHelpers.GetMainWindow(), StringTable.StringEntry226(), StringTable.StringEntry227(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else if (LicenseManager.DaysRemaining() < 30)
				{
					// Any registry or formatting error is swallowed, so a reminder problem does
					// not stop the export.
					try
					{
						string lastReminder = RegistrySettings.ReadRegistryValue(StringTable.StringEntry228(), StringTable.StringEntry009());
						// The invariant-culture date is written back after the reminder is shown,
						// so while fewer than 30 days remain the reminder appears at most once per
						// day.
						string today = DateTime.Today.ToString(StringTable.StringEntry045(), DateTimeFormatInfo.InvariantInfo);
						if (lastReminder != today)
						{
							MessageBox.Show(MapHelpers.GetMainWindow(), StringTable.StringEntry229() + LicenseManager.DaysRemaining() + StringTable.StringEntry230(), StringTable.StringEntry231(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							RegistrySettings.WriteRegistryValue(StringTable.StringEntry228(), today);
						}
					}
					catch
					{
					}
				}
				// The break keeps this to one warning however many maps lack units; the export
				// still goes on afterwards.
				for (int i = 0; i < mxDocument.Maps.Count; i++)
				{
					if (mxDocument.Maps[i].MapUnits == esriUnits.esriUnknownUnits)
					{
						MessageBox.Show(MapHelpers.GetMainWindow(), StringTable.StringEntry232(), StringTable.StringEntry233(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						break;
					}
				}
			}
			// The factory attaches the dialog to cancelTracker as its Progressor, which is why
			// Progressor is cast to IProgressDialog2 below; the same tracker is handed to
			// DxfExporter.
			CancelTracker cancelTracker = new CancelTracker();
			new ProgressDialogFactory().Create(cancelTracker, MapHelpers.GetArcApplication().hWnd);
			IProgressDialog2 progressDialog = cancelTracker.Progressor as IProgressDialog2;
			progressDialog.CancelEnabled = true;
			progressDialog.Title = StringTable.StringEntry234() + ((nParts == 0) ? StringTable.StringEntry009() : (StringTable.StringEntry235() + (nPart + 1).ToString(NumberFormatInfo.InvariantInfo) + StringTable.StringEntry236() + nParts.ToString(NumberFormatInfo.InvariantInfo) + StringTable.StringEntry046())) + StringTable.StringEntry237();
			progressDialog.ShowDialog();
			cancelTracker.Progressor.Hide();
			IExportContext exportContext = null;
			// The current PauseDrawing value is saved so the outer finally can restore it after it
			// is forced false for the export.
			bool pauseDrawing = MapHelpers.GetMxApplication().PauseDrawing;
			try
			{
				MapHelpers.GetMxApplication().PauseDrawing = false;
				// Output is in millimetres only when the current page is exported and inches are not
				// chosen. Every other combination uses inches.
				exportContext = new DxfExporter(sExportPath, options, (options.GetExportCurrentPage() && !options.GetUseInches()) ? esriUnits.esriMillimeters : esriUnits.esriInches, cancelTracker);
				IActiveView activeView;
				if (options.GetExportCurrentPage())
				{
					activeView = mxDocument.ActiveView;
				}
				else
				{
					// The map index is the leading integer of the selected map, up to the
					// separator. If the separator is missing or the prefix is not a number, this
					// throws, and the catch below reports the message.
					activeView = (mxDocument.Maps[Convert.ToInt32(options.GetSelectedMap().Substring(0, options.GetSelectedMap().IndexOf(StringTable.StringEntry026(), StringComparison.Ordinal)))] as IActiveView);
				}
				// The branch depends on the document's active view, not on activeView: a data view
				// (an IMap) is drawn directly, and any other view is drawn as a page whose
				// graphics may contain map frames.
				IMap activeMap = mxDocument.ActiveView as IMap;
				if (activeMap != null)
				{
					MapExporter.DrawMap(exportContext, mxDocument, activeMap, activeView);
				}
				else
				{
					// The scope object holds the canvas so that its methods can be passed as
					// delegates to CreateGeometry and RunWithCallback.
					ClipRegionScope clipScope = new ClipRegionScope();
					clipScope.Canvas = new ExportDisplay(exportContext, mxDocument.ActiveView, activeView);
					// StartDrawing here is paired with FinishDrawing and Dispose in the outer
					// finally, so the canvas is closed even on an exception or cancellation.
					clipScope.Canvas.StartDrawing(0, -1);
					try
					{
						// The existing clip is kept so the inner finally can put it back before
						// the notice callback runs.
						IGeometry clipGeometry = clipScope.Canvas.ClipGeometry;
						// The output builds the new clip by calling GetClipGeometry, which
						// forwards to BuildClipGeometry for this canvas.
						clipScope.Canvas.ClipGeometry = exportContext.Output().CreateGeometry(new Func<double, object>(clipScope.GetClipGeometry), mxDocument.ActivatedView.Extent.Width, mxDocument.ActiveView.Extent.Height);
						try
						{
							// The printable-bounds outline is a black 0.1 mm line, converted to
							// page units, around an unfilled rectangle; any failure while drawing
							// it is ignored.
							if (ExportOptions.DrawPrintableBounds)
							{
								try
								{
									clipScope.Canvas.SetLabel(StringTable.StringEntry238());
									ILineSymbol outline = new SimpleLineSymbolClass();
									((ISimpleLineSymbol)outline).Style = esriSimpleLineStyle.esriSLSSolid;
									((ISimpleLineSymbol)outline).Width = MapHelpers.UnitConverter.ConvertUnits(0.1, esriUnits.esriMillimeters, ((IPageLayout)mxDocument.ActiveView).Page.Units);
									outline.Color = MapHelpers.MakeRgbColor(0, 0, 0);
									IFillSymbol fillSymbol = new SimpleFillSymbolClass();
									fillSymbol.Color = MapHelpers.MakeRgbColor(0, 0, 0);
									((ISimpleFillSymbol)fillSymbol).Style = esriSimpleFillStyle.esriSFSNull;
									fillSymbol.Outline = outline;
									clipScope.Canvas.SetSymbol((ISymbol)fillSymbol);
									clipScope.Canvas.DrawRectangle(((IPageLayout)mxDocument.ActiveView).Page.PrintableBounds);
								}
								catch
								{
								}
							}
							clipScope.Canvas.SetLabel(StringTable.StringEntry239());
							MapExporter.DrawGraphicsContainer(exportContext, mxDocument, mxDocument.ActiveView as IGraphicsContainer, clipScope.Canvas);
							// IsCancelled() signals cancellation here. Returning false still runs both
							// finally blocks, so the clip is restored and drawing is finished.
							if (exportContext.IsCancelled())
							{
								forceAbort = true;
								return false;
							}
						}
						finally
						{
							// Restoring the clip first means DrawNotice runs against the original
							// clip rather than the temporary one.
							clipScope.Canvas.ClipGeometry = clipGeometry;
							clipScope.Canvas.SetLabel(StringTable.StringEntry239());
							exportContext.Output().RunWithCallback(clipScope.Canvas.GetLabel(), new Action<string>(clipScope.DrawCornerLabels));
						}
					}
					finally
					{
						clipScope.Canvas.FinishDrawing();
						clipScope.Canvas.Dispose();
					}
				}
				// On success the context is cleared, so the outer finally does not call Finish
				// on it a second time.
				exportContext.Finish(false);
				// The flag is sampled after Finish, so a cancellation that arrives during Finish
				// still counts as an abort.
				forceAbort |= exportContext.IsCancelled();
				exportContext = null;
			}
			catch (Exception ex)
			{
				if (exportContext != null)
				{
					// After an exception the context is finished as aborted before it is dropped.
					exportContext.Finish(true);
					exportContext = null;
				}
				failed = true;
				MessageBox.Show(MapHelpers.GetMainWindow(), ex.Message, StringTable.StringEntry240(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The context is still set only after the cancellation return above, because both
				// the success path and the catch clear it; in that case Finish runs with
				// forceAbort true.
				forceAbort |= (exportContext != null && exportContext.IsCancelled());
				progressDialog.HideDialog();
				MapHelpers.GetMxApplication().PauseDrawing = pauseDrawing;
				if (exportContext != null)
				{
					exportContext.Finish(forceAbort);
					progressDialog.HideDialog();
				}
				if (forceAbort)
				{
					MessageBox.Show(MapHelpers.GetMainWindow(), StringTable.StringEntry241(), StringTable.StringEntry242(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			// Example: a cancelled export returns false with an information message, and an
			// exception returns false with an error message.
			return !forceAbort && !failed;
		}

		/// <summary>
		/// The container only offers Reset and Next, so a first pass counts the elements and a
		/// second pass copies them into an array. The array is then drawn last to first. For
		/// example, if Next yields A, B, C, they draw as C, B, A. Elements without geometry are
		/// skipped.
		/// </summary>
		public static void DrawGraphicsContainer(IExportContext exportContext, IMxDocument mxDocument, IGraphicsContainer container, ExportDisplay display)
		{
			int count = 0;
			container.Reset();
			while (container.Next() != null)
			{
				count++;
			}
			IElement[] elements = new IElement[count];
			container.Reset();
			for (int i = 0; i < count; i++)
			{
				elements[i] = container.Next();
			}
			for (int j = count - 1; j >= 0; j--)
			{
				if (elements[j].Geometry != null)
				{
					// Map frames draw their background, then the map, then locator rectangles,
					// grids and foreground, each under its own label.
					if (elements[j] is IMapFrame)
					{
						// The group label is restored after the foreground; an early return on
						// cancellation leaves the frame's label set.
						string originalGroupName = display.GetLabel();
						display.SetLabel(((IMapFrame)elements[j]).Map.Name + StringTable.StringEntry243());
						((IFrameDraw)elements[j]).DrawBackground(display, exportContext.TrackCancel());
						if (exportContext.IsCancelled())
						{
							return;
						}
						// The page canvas stops drawing so DrawMap can start its own display for
						// the frame's map; the finally restarts it even when DrawMap throws or the
						// loop breaks.
						display.FinishDrawing();
						try
						{
							MapExporter.DrawMap(exportContext, mxDocument, ((IMapFrame)elements[j]).Map, display.GetPageView());
							if (exportContext.IsCancelled())
							{
								break;
							}
						}
						finally
						{
							display.StartDrawing(0, -1);
						}
						display.SetLabel(((IMapFrame)elements[j]).Map.Name + StringTable.StringEntry244());
						for (int k = 0; k < ((IMapFrame)elements[j]).LocatorRectangleCount; k++)
						{
							((IMapFrame)elements[j]).get_LocatorRectangle(k).Draw(display, (IMapFrame)elements[j]);
							if (exportContext.IsCancelled())
							{
								return;
							}
						}
						// The frame is also cast to IMapGrids; only visible grids are drawn, each
						// with a MapGridContext tracker that is cleared in a finally.
						for (int l = 0; l < ((IMapGrids)elements[j]).MapGridCount; l++)
						{
							if (((IMapGrids)elements[j]).get_MapGrid(l).Visible)
							{
								display.SetTracker(new MapGridContext((IMapFrame)elements[j], ((IMapGrids)elements[j]).get_MapGrid(l)));
								try
								{
									display.SetLabel(((IMapFrame)elements[j]).Map.Name + StringTable.StringEntry029() + ((IMapGrids)elements[j]).get_MapGrid(l).Name);
									((IMapGrids)elements[j]).get_MapGrid(l).Draw(display, (IMapFrame)elements[j]);
								}
								finally
								{
									display.SetTracker(null);
								}
							}
						}
						display.SetLabel(((IMapFrame)elements[j]).Map.Name + StringTable.StringEntry245());
						((IFrameDraw)elements[j]).DrawForeground(display, exportContext.TrackCancel());
						if (exportContext.IsCancelled())
						{
							return;
						}
						display.SetLabel(originalGroupName);
					}
					else if (elements[j] is IGraphicsContainer)
					{
						// Nested containers are drawn recursively with the same display and the
						// same reverse order.
						MapExporter.DrawGraphicsContainer(exportContext, mxDocument, (IGraphicsContainer)elements[j], display);
						if (exportContext.IsCancelled())
						{
							return;
						}
					}
					else
					{
						elements[j].Draw(display, exportContext.TrackCancel());
						if (exportContext.IsCancelled())
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws one map in a fixed order: clip setup, the geography phase of converted layer
		/// symbols, the annotation phase, dynamic labels, visible basic-graphics sublayers, then
		/// the map's own graphics. Each stage checks IsCancelled and returns early, and the finally
		/// blocks restore the clip, run the notice callback and finish the canvas.
		/// </summary>
		public static void DrawMap(IExportContext exportContext, IMxDocument mxDocument, IMap map, IActiveView pageView)
		{
			ExtentScope scope = new ExtentScope();
			scope.Canvas = new ExportDisplay(exportContext, (IActiveView)map, pageView);
			scope.Canvas.StartDrawing(0, -1);
			try
			{
				IGeometry clipGeometry = scope.Canvas.ClipGeometry;
				scope.Canvas.ClipGeometry = exportContext.Output().CreateGeometry(new Func<double, object>(scope.GetClipGeometry), mxDocument.ActivatedView.Extent.Width, mxDocument.ActiveView.Extent.Height);
				try
				{
					// The map's own clip is intersected with the canvas clip; if the canvas has no
					// clip, the map's clip is used alone.
					if (map.ClipGeometry != null)
					{
						if (scope.Canvas.ClipGeometry == null)
						{
							scope.Canvas.ClipGeometry = map.ClipGeometry;
						}
						else
						{
							scope.Canvas.ClipGeometry = ((ITopologicalOperator)scope.Canvas.ClipGeometry).Intersect(map.ClipGeometry, esriGeometryDimension.esriGeometry2Dimension);
						}
					}
					scope.Canvas.SetLabel(map.Name);
					List<ILayer> layers = MapHelpers.GetVisibleLayers(map, scope.Canvas);
					// With merged layers every label is prefixed by the map name plus a separator;
					// otherwise a fixed table entry is used as the prefix.
					string groupName = exportContext.GetSettings().GetMergeLayers() ? (map.Name + StringTable.StringEntry246()) : StringTable.StringEntry009();
					foreach (ILayer layer in layers)
					{
						scope.Canvas.SetLabel(groupName + layer.Name);
						try
						{
							// Layer symbols are converted for the export settings before drawing;
							// an error in one layer is swallowed so the remaining layers still
							// draw.
							SymbolExportHelper.ConvertLayerSymbols(layer, exportContext.GetSettings()).Draw(esriDrawPhase.esriDPGeography, scope.Canvas, exportContext.TrackCancel());
						}
						catch
						{
						}
						if (exportContext.IsCancelled())
						{
							return;
						}
					}
					foreach (ILayer layer in layers)
					{
						scope.Canvas.SetLabel(groupName + layer.Name);
						try
						{
							layer.Draw(esriDrawPhase.esriDPAnnotation, scope.Canvas, exportContext.TrackCancel());
						}
						catch
						{
						}
						if (exportContext.IsCancelled())
						{
							return;
						}
					}
					// Annotation properties of visible feature layers that display annotation are
					// collected into one map-level collection, bound to this canvas's display
					// transformation.
					AnnotateMapProperties annotateMapProperties = new AnnotateMapPropertiesClass
					{
						AnnotateLayerPropertiesCollection = new AnnotateLayerPropertiesCollectionClass()
					};
					try
					{
						foreach (ILayer layer in layers)
						{
							if (layer.Visible && layer is IGeoFeatureLayer && ((IGeoFeatureLayer)layer).DisplayAnnotation)
							{
								IGeoFeatureLayer geoFeatureLayer = (IGeoFeatureLayer)layer;
								for (int n = 0; n < geoFeatureLayer.AnnotationProperties.Count; n++)
								{
									IAnnotateLayerProperties lp;
									IElementCollection elementCollection;
									IElementCollection elementCollection2;
									geoFeatureLayer.AnnotationProperties.QueryItem(n, out lp, out elementCollection, out elementCollection2);
									lp.FeatureLayer = geoFeatureLayer;
									lp.Extent = scope.Canvas.DisplayTransformation.Bounds;
									((IAnnotateLayerTransformationProperties)lp).Units = scope.Canvas.DisplayTransformation.Units;
									((IAnnotateLayerTransformationProperties)lp).Bounds = scope.Canvas.DisplayTransformation.Bounds;
									// Setting ScaleRatio can fail; the error is ignored and the
									// remaining properties are still applied.
									try
									{
										((IAnnotateLayerTransformationProperties)lp).ScaleRatio = scope.Canvas.DisplayTransformation.ScaleRatio;
									}
									catch
									{
									}
									((IAnnotateLayerTransformationProperties)lp).ReferenceScale = scope.Canvas.DisplayTransformation.ReferenceScale;
									lp.CreateUnplacedElements = false;
									((IAnnotateMapProperties)annotateMapProperties).AnnotateLayerPropertiesCollection.Add(lp);
								}
							}
						}
						if (annotateMapProperties.AnnotateLayerPropertiesCollection.Count > 0)
						{
							// LabelMode 0 draws labels straight onto the canvas. Any other mode
							// runs Label first to place labels into element collections, then
							// draws each element by activating it, drawing it and deactivating it.
							// Both paths set SuppressEvents on the screen display and restore it
							// in a finally.
							if (exportContext.GetSettings().LabelMode == 0)
							{
								scope.Canvas.SetLabel(groupName + StringTable.StringEntry247());
								bool suppressEvents = ((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents;
								((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents = true;
								try
								{
									((IAnnotateMap2)map.AnnotationEngine).Draw(scope.Canvas, ((IMapOverposter)map).OverposterProperties, annotateMapProperties, map, exportContext.TrackCancel());
								}
								finally
								{
									((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents = suppressEvents;
								}
							}
							else
							{
								bool suppressEvents = ((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents;
								((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents = true;
								try
								{
									((IAnnotateMap2)map.AnnotationEngine).Label(((IMapOverposter)map).OverposterProperties, annotateMapProperties, map, exportContext.TrackCancel());
								}
								finally
								{
									((IActiveView)map).ScreenDisplay.DisplayTransformation.SuppressEvents = suppressEvents;
								}
								for (int i = 0; i < annotateMapProperties.AnnotateLayerPropertiesCollection.Count; i++)
								{
									IAnnotateLayerProperties annotateLayerProperties;
									IElementCollection elementCollection;
									IElementCollection elementCollection2;
									annotateMapProperties.AnnotateLayerPropertiesCollection.QueryItem(i, out annotateLayerProperties, out elementCollection, out elementCollection2);
									scope.Canvas.SetLabel(groupName + annotateLayerProperties.FeatureLayer.Name + StringTable.StringEntry248());
									annotateLayerProperties.FeatureLayer = null;
									for (int j = 0; j < elementCollection.Count; j++)
									{
										int num;
										IElement element;
										elementCollection.QueryItem(j, out element, out num);
										element.Activate(scope.Canvas);
										element.Draw(scope.Canvas, exportContext.TrackCancel());
										if (exportContext.IsCancelled())
										{
											return;
										}
										element.Deactivate();
									}
									if (exportContext.IsCancelled())
									{
										return;
									}
								}
							}
						}
					}
					finally
					{
						// Every collected properties object gets its FeatureLayer reset to null,
						// undoing the assignment made while collecting. This also runs after a
						// cancellation return.
						for (int k = 0; k < annotateMapProperties.AnnotateLayerPropertiesCollection.Count; k++)
						{
							IAnnotateLayerProperties annotateLayerProperties;
							IElementCollection elementCollection;
							IElementCollection elementCollection2;
							annotateMapProperties.AnnotateLayerPropertiesCollection.QueryItem(k, out annotateLayerProperties, out elementCollection, out elementCollection2);
							annotateLayerProperties.FeatureLayer = null;
						}
					}
					if (exportContext.IsCancelled())
					{
						return;
					}
					// Only visible sublayers of the basic graphics layer are drawn; the map's own
					// graphics container is drawn last.
					for (int l = 0; l < ((ICompositeLayer)map.BasicGraphicsLayer).Count; l++)
					{
						if (((ICompositeLayer)map.BasicGraphicsLayer).get_Layer(l).Visible)
						{
							IGraphicsContainer graphicsContainer = (IGraphicsContainer)((ICompositeLayer)map.BasicGraphicsLayer).get_Layer(l);
							scope.Canvas.SetLabel(groupName + ((ICompositeLayer)map.BasicGraphicsLayer).get_Layer(l).Name);
							MapExporter.DrawGraphicsContainer(exportContext, mxDocument, graphicsContainer, scope.Canvas);
							if (exportContext.IsCancelled())
							{
								return;
							}
						}
					}
					if (exportContext.IsCancelled())
					{
						return;
					}
					MapExporter.DrawGraphicsContainer(exportContext, mxDocument, (IGraphicsContainer)map, scope.Canvas);
				}
				finally
				{
					// The original clip is put back before the notice callback runs, as in the
					// page path of ExportDocument.
					scope.Canvas.ClipGeometry = clipGeometry;
					scope.Canvas.SetLabel(map.Name);
					exportContext.Output().RunWithCallback(scope.Canvas.GetLabel(), new Action<string>(scope.DrawCornerLabels));
				}
			}
			finally
			{
				scope.Canvas.FinishDrawing();
				scope.Canvas.Dispose();
			}
		}

		/// <summary>
		/// Shrinks the envelope in place about its centre to a 5:1 width-to-height frame a quarter
		/// of the limiting side; callers pass clones. For example, 10 by 1 is wider than 5:1,
		/// giving factors 0.125 and 0.25, so it becomes 1.25 by 0.25. Likewise, 4 by 2 gives
		/// factors 0.25 and 0.1, so it becomes 1 by 0.2.
		/// </summary>
		private static IEnvelope ExpandToFrame(IEnvelope envelope)
		{
			if (envelope.Width > 5.0 * envelope.Height)
			{
				envelope.Expand(0.25 * (5.0 * envelope.Height / envelope.Width), 0.25, true);
			}
			else
			{
				envelope.Expand(0.25, 0.25 * (0.2 * envelope.Width / envelope.Height), true);
			}
			return envelope;
		}

		/// <summary>
		/// The region starts as a copy of the canvas clip or, if there is none, as a closed
		/// rectangle of the fitted bounds. The frame from ExpandToFrame is then subtracted, leaving
		/// a hole. A negative tolerance returns that region; zero or any positive tolerance returns
		/// the canvas clip unchanged.
		/// </summary>
		private static object BuildClipGeometry(ExportDisplay canvas, double tolerance)
		{
			IEnvelope bounds = (IEnvelope)((IClone)canvas.DisplayTransformation.FittedBounds).Clone();
			IEnvelope frame = MapExporter.ExpandToFrame((IEnvelope)((IClone)bounds).Clone());
			IGeometry region;
			if (canvas.ClipGeometry != null)
			{
				region = MapHelpers.CloneGeometry(canvas.ClipGeometry);
			}
			else
			{
				region = new PolygonClass();
				region.SpatialReference = bounds.SpatialReference;
				MapHelpers.AddPoints((IPointCollection)region, new IPoint[] { bounds.LowerLeft, bounds.UpperLeft, bounds.UpperRight, bounds.LowerRight });
				((IPolygon)region).Close();
				((ITopologicalOperator)region).Simplify();
			}
			PolygonClass framePolygon = new PolygonClass { SpatialReference = frame.SpatialReference };
			MapHelpers.AddPoints(framePolygon, new IPoint[] { frame.LowerLeft, frame.UpperLeft, frame.UpperRight, frame.LowerRight });
			framePolygon.Close();
			((ITopologicalOperator)framePolygon).Simplify();
			region = ((ITopologicalOperator)region).Difference(framePolygon);
			if (!(tolerance < 0.0))
			{
				return canvas.ClipGeometry;
			}
			return region;
		}

		/// <summary>
		/// Draws a framed notice in the frame from ExpandToFrame: a light yellow fill with a black
		/// outline one thousandth of the frame height wide, and three centred text lines at 80, 50
		/// and 20 percent of its height. Every part is drawn only when the label has at most five
		/// characters.
		/// </summary>
		private static void DrawNotice(ExportDisplay canvas, string label)
		{
			IEnvelope frame = MapExporter.ExpandToFrame(MapHelpers.CloneEnvelope(canvas.DisplayTransformation.FittedBounds));
			SimpleLineSymbolClass outline = new SimpleLineSymbolClass
			{
				Style = esriSimpleLineStyle.esriSLSSolid,
				Width = frame.Height / 1000.0,
				Color = MapHelpers.MakeRgbColor(0, 0, 0)
			};
			SimpleFillSymbolClass fill = new SimpleFillSymbolClass();
			fill.Style = esriSimpleFillStyle.esriSFSSolid;
			fill.Color = MapHelpers.MakeRgbColor(255, 255, 190);
			fill.Outline = outline;
			PolygonClass framePolygon = new PolygonClass { SpatialReference = frame.SpatialReference };
			MapHelpers.AddClonedPoints(framePolygon, new IPoint[] { frame.LowerLeft, frame.UpperLeft, frame.UpperRight, frame.LowerRight });
			framePolygon.Close();
			((ITopologicalOperator)framePolygon).Simplify();
			if (label.Length <= 5)
			{
				canvas.GetContext().ExportPolygon(framePolygon, fill, canvas);
			}
			// Text size scales with frame height divided by the display unit scale, so the lines
			// keep the same share of the frame at any scale.
			TextSymbolClass textSymbol = new TextSymbolClass
			{
				Size = 0.094 * frame.Height / (0.7 * canvas.GetDisplayUnitScale()),
				HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter,
				VerticalAlignment = esriTextVerticalAlignment.esriTVACenter,
				Color = MapHelpers.MakeRgbColor(0, 0, 128)
			};
			((ISymbolRotation)textSymbol).RotateWithTransform = true;
			PointClass anchor = new PointClass
			{
				SpatialReference = frame.SpatialReference,
				X = (frame.XMin + frame.XMax) / 2.0,
				Y = frame.YMin + 0.8 * frame.Height
			};
			if (label.Length <= 5)
			{
				canvas.GetContext().ExportText(anchor, ResourceHelper.DecodeBase64Text(StringTable.StringEntry264()), textSymbol, canvas);
			}
			anchor.Y = frame.YMin + 0.5 * frame.Height;
			if (label.Length <= 5)
			{
				canvas.GetContext().ExportText(anchor, ResourceHelper.DecodeBase64Text(StringTable.StringEntry265()), textSymbol, canvas);
			}
			anchor.Y = frame.YMin + 0.2 * frame.Height;
			if (label.Length <= 5)
			{
				canvas.GetContext().ExportText(anchor, ResourceHelper.DecodeBase64Text(StringTable.StringEntry266()), textSymbol, canvas);
			}
		}

		/// <summary>
		/// Holds the canvas of the page-layout drawing in ExportDocument so its methods can act as
		/// callbacks to BuildClipGeometry and DrawNotice.
		/// </summary>
		private sealed class ClipRegionScope
		{
			public ExportDisplay Canvas;

			internal object GetClipGeometry(double tolerance)
			{
				return MapExporter.BuildClipGeometry(this.Canvas, tolerance);
			}

			internal void DrawCornerLabels(string label)
			{
				MapExporter.DrawNotice(this.Canvas, label);
			}
		}

		/// <summary>
		/// Holds the canvas for DrawMap and exposes the same two callbacks as ClipRegionScope for
		/// that canvas.
		/// </summary>
		private sealed class ExtentScope
		{
			public ExportDisplay Canvas;

			internal object GetClipGeometry(double tolerance)
			{
				return MapExporter.BuildClipGeometry(this.Canvas, tolerance);
			}

			internal void DrawCornerLabels(string label)
			{
				MapExporter.DrawNotice(this.Canvas, label);
			}
		}
	}
}
