/*
 * Keeps a set of floating windows, each showing one monitored value as a scrolling bar chart or a
 * single text line. Refresh reads the item list from Bridge.Channels.Overlays.aru, compares it
 * with the list in use, then creates, rebuilds or disposes one MonitoringGraph per item. It also
 * starts a 1000 ms WinForms timer whose ticks make every graph read a value and redraw. Each
 * MonitoringGraph owns its window, context menu, GDI+ images and a ring buffer of values.
 * GraphLayout computes pixel positions, GraphData and GraphStyle derive text and colours, and
 * GraphContextMenu edits the item and pushes it back through ShowOverlay. Close releases all of it
 * and may be called at any time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

using TALVALIX;

using DORBEZO;

using Timer = System.Windows.Forms.Timer;
using SOLVAVIA.ProgramInterface;

namespace SOLVAVIA
{
	/// <summary>
	/// Monitoring manager. Contains static variables and functions about monitoring utility.
	/// </summary>
	public class MonitoringManager
	{
		/// <summary>
		/// Shared by all graphs: Update creates it on first need for an ON_DESKTOP item, and it is
		/// shut down by Close or by Refresh once no form is attached to it.
		/// </summary>
		public static FormZOrderKeeper OverlayWindow;

		/// <summary>
		/// Copied from Bridge.Channels.Overlays.IsActive at the start of every Refresh; nothing
		/// else in this class sets it.
		/// </summary>
		private static bool isActive;
		public static bool IsActive
		{
			get
			{
				return isActive;
			}
		}

		/// <summary>
		/// The item list used by the last Refresh; null after Close. LoadSettings compares it with
		/// the newly read list to decide whether everything must be rebuilt.
		/// </summary>
		private static List<Monitoring.MonitorItem> monitoringInfos;
		/// <summary>
		/// One entry per enabled item. Null means nothing is built, which makes Refresh build the
		/// whole list afresh instead of matching entries.
		/// </summary>
		private static List<MonitoringGraph> graphs;
		/// <summary>
		/// Ticks arrive on the thread running the message loop and drive OnTimerTick; created once
		/// by Refresh and disposed only by Close.
		/// </summary>
		private static Timer timer;

		/// <summary>
		/// Cache for ReadFlagRecordInfo, filled on first use and cleared by Close so the next build
		/// reads the records again.
		/// </summary>
		private static Definitions.ClassTable.ClassEntry[] flagRecords;

		/// <summary>
		/// Builds the per-graph data from an item, then fills Style.Label, Unit and Decimals from
		/// the code. The top byte of the code picks a group and the full code picks the case inside
		/// it. A code matched by no case leaves Label and Unit null and Decimals 0, so values are
		/// then formatted with "F0".
		/// </summary>
		public static GraphData CreateGraphData(Monitoring.MonitorItem info)
		{
			GraphData data = new GraphData(info);
			// Keeps only the top 8 bits: a code whose top byte is 0x01 lands in the first branch
			// whatever its low 24 bits are.
			uint val = (uint)info.code & 0xFF000000; // get the type;

			// get type:
			if (val == 0x01000000) // CPU
			{
				switch (info.code)
				{
					case Definitions.style_data_ids.CPU_CLOCK:
						data.Style.Label = Lang.GetText("MONITORING_CPU_CLOCK");
						data.Style.Unit = "MHz";
						data.Style.Decimals = 0;
						break;

					case Definitions.style_data_ids.CPU_USAGE_PERCENTAGE:
						data.Style.Label = Lang.GetText("MONITORING_CPU_LOAD");
						data.Style.Unit = "%";
						data.Style.Decimals = 2;
						break;

					case Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER:
						data.Style.Label = Lang.GetText("MONITORING_CPU_MULTIPLIER");
						data.Style.Unit = "x";
						data.Style.Decimals = 1;
						break;

					case Definitions.style_data_ids.CPU_VOLTAGE:
						data.Style.Label = Lang.GetText("MONITORING_CPU_VOLTAGE");
						data.Style.Unit = "V";
						data.Style.Decimals = 4;
						break;

					case Definitions.style_data_ids.CPU_POWER:
						data.Style.Label = Lang.GetText("MONITORING_CPU_POWER");
						data.Style.Unit = "W";
						data.Style.Decimals = 4;
						break;

					case Definitions.style_data_ids.ACPI_TEMPERATURE:
						data.Style.Label = Lang.GetText("MONITORING_ACPI_TEMPERATURE");

						// The unit follows CacheHub.Temperature.Fahrenheit at the moment the data
						// is built; a later change shows only after CreateGraphData runs again for
						// this item.
						if (CacheHub.Temperature.Fahrenheit) data.Style.Unit = "°F";
						else data.Style.Unit = "°C";

						data.Style.Decimals = 2;
						break;

					case Definitions.style_data_ids.CPU_CORE_TEMPERATURE:
						data.Style.Label = Lang.GetText("MONITORING_CPU_CORE_TEMPERATURE");

						if (CacheHub.Temperature.Fahrenheit) data.Style.Unit = "°F";
						else data.Style.Unit = "°C";

						data.Style.Decimals = 2;
						break;
				}
			}
			else if (val == 0x02000000) // battery
			{
				switch (info.code)
				{
					case Definitions.style_data_ids.BATTERY_CHARGE_PERCENTAGE:
						data.Style.Label = Lang.GetText("MONITORING_BATTERY_CHARGE");
						data.Style.Unit = "%";
						data.Style.Decimals = 2;
						break;

					case Definitions.style_data_ids.BATTERY_FULL_CAPACITY:
						data.Style.Label = Lang.GetText("MONITORING_BATTERY_CAPACITY");
						data.Style.Unit = "Wh";
						data.Style.Decimals = 2;
						break;

					case Definitions.style_data_ids.BATTERY_DISCHARGE_RATE:
						data.Style.Label = Lang.GetText("MONITORING_BATTERY_RATE");
						data.Style.Unit = "W";
						data.Style.Decimals = 2;
						break;

					case Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME:
						data.Style.Label = Lang.GetText("MONITORING_BATTERY_RUNTIME");

						// Unlike the other cases, the unit here is localized text, not a fixed
						// symbol.
						data.Style.Unit = Lang.GetText("BATTERY_MINUTES");
						data.Style.Decimals = 2;
						break;
				}
			}
			else if (val == 0x03000000) // flag records
			{
				// Label and unit come from the flag records indexed by ఊ and ఋ. Decimals becomes 4
				// even when the records cannot be read; in that case Label and Unit stay unset,
				// because the return value is not checked.
				ReadFlagRecordInfo(info.ఊ, info.ఋ, ref data.Style.Label, ref data.Style.Unit, ref data.Style.Decimals);
			}
			else if (val == 0x04000000) // memory
			{
				switch (info.code)
				{
					case Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY:
						data.Style.Label = Lang.GetText("SYSTEM_STATUS_FREE_PHYSICAL_MEMORY");
						data.Style.Unit = "MB";
						data.Style.Decimals = 0;
						break;

					case Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY:
						data.Style.Label = Lang.GetText("SYSTEM_STATUS_FREE_VIRTUAL_MEMORY");
						data.Style.Unit = "MB";
						data.Style.Decimals = 0;
						break;

					case Definitions.style_data_ids.PAGING_FILE_MEMORY_CAPACITY:
						data.Style.Label = Lang.GetText("SYSTEM_STATUS_FREE_PAGING_FILE_MEMORY");
						data.Style.Unit = "MB";
						data.Style.Decimals = 0;
						break;
				}
			}

			return data;
		}

		/// <summary>
		/// Same as Refresh(false): existing graphs are matched and updated, not rebuilt.
		/// </summary>
		public static void Refresh()
		{
			Refresh(false);
		}

		/// <summary>
		/// Synchronizes the graphs with the stored item list. When overlays are inactive,
		/// everything is closed and the method stops. With reset true, everything is closed first,
		/// so every enabled item gets a new graph. Otherwise existing graphs are matched to items
		/// and only the differences are applied.
		/// </summary>
		public static void Refresh(bool reset)
		{
			isActive = Bridge.Channels.Overlays.IsActive;

			if (!isActive)
			{
				Close();
				return;
			}

			if (reset) Close();

			List<Monitoring.MonitorItem> previous = null;
			List<Monitoring.MonitorItem> latest = null;

			// LoadSettings may call Close and return previous as null when the list's layout
			// changed; graphs is then null and the rebuild branch below runs.
			LoadSettings(ref previous, ref latest);
			monitoringInfos = latest;

			// First call, or after Close: one graph for each enabled item, in list order.
			if (graphs == null)
			{
				graphs = new List<MonitoringGraph>(0);

				for (int d = 0; d < monitoringInfos.Count; d++)
				{
					if (monitoringInfos[d].State != Monitoring.ItemState.Enabled) continue;

					graphs.Add(new MonitoringGraph(CreateGraphData(monitoringInfos[d])));
				}
			}
			else
			{
				// Matches each item to a graph by comparing __nb80ba9ff06412149ee713b9f. With n
				// items and g graphs this is n×g comparisons, which is fine for short lists.
				for (int i = 0; i < monitoringInfos.Count; i++)
				{
					// look for already existing monitoring:
					int found = -1;

					for (int n = 0; n < graphs.Count; n++)
					{
						if (monitoringInfos[i].__nb80ba9ff06412149ee713b9f == graphs[n].Data.MonitoringInfo.__nb80ba9ff06412149ee713b9f)
						{
							found = n;
							break;
						}
					}

					if (monitoringInfos[i].State == Monitoring.ItemState.Enabled)
					{
						// new monitoring:
						if (found == -1)
						{
							graphs.Add(new MonitoringGraph(CreateGraphData(monitoringInfos[i])));
						}

						// update existing monitoring:
						else
						{
							if (previous != null)
							{
								// Carries the two values that UpdateScale widens over from the old
								// list at the same index, so a scale grown while running survives
								// a reload. Matching by index holds because previous is non-null
								// only when LoadSettings found equal counts and equal codes at
								// every position.
								monitoringInfos[i].__n7f399b6d02048dcc7907479e = previous[i].__n7f399b6d02048dcc7907479e;
								monitoringInfos[i].__n31ce0a914517cd75d486517c = previous[i].__n31ce0a914517cd75d486517c;
							}

							// A new GraphData also resets UpdateCount and takes opacity and
							// colours from the item again.
							graphs[found].Data = CreateGraphData(monitoringInfos[i]);

							// Rebuilds layout, images and, when needed, the window for the new
							// data.
							graphs[found].Update();
						}
					}
					else if (found != -1)
					{
						// Dispose closes the window and frees GDI+ objects before the graph leaves
						// the list.
						graphs[found].Dispose();
						graphs.RemoveAt(found);
					}
				}
			}

			// layers:
			if (OverlayWindow != null && OverlayWindow.FormCount == 0)
			{
				// After every form has been detached, the z-order keeper is no longer needed.
				OverlayWindow.Shutdown();
				OverlayWindow = null;
			}

			// The timer is created only once; later Refreshes with graphs keep the running one.
			if (graphs.Count > 0)
			{
				if (timer == null)
				{
					timer = new Timer();
					timer.Tick += OnTimerTick;
					timer.Interval = 1000;
					timer.Enabled = true;
				}
			}
			else
			{
				// With no enabled item, the lists are dropped and overlays are marked inactive, so
				// the next Refresh takes the Close path. OnTimerTick checks graphs for null, so a
				// running timer ticks harmlessly.
				graphs = null;
				monitoringInfos = null;

				Bridge.Channels.Overlays.IsActive = false;
			}
		}

		/// <summary>
		/// Another entry to Refresh(false), kept for callers that reload.
		/// </summary>
		public static void Reload()
		{
			MonitoringManager.Refresh();
		}

		// program start: the monitoring windows of the stored settings open
		public static void Start()
		{
			Refresh(false);
		}

		// after a settings change: the windows follow the stored settings
		public static void Process()
		{
			Refresh(false);
		}

		// program end: all monitoring windows close
		public static void Stop()
		{
			Close();
		}

		/// <summary>
		/// Returns in current the list in use and in latest the newly read list. A change counts
		/// only when the counts differ, when the codes differ at some position, or when a
		/// FLAG_RECORD item at that position has a different ఊ or ఋ. Other field differences are
		/// handled per graph by Refresh. On a change, Close drops every graph and current becomes
		/// null so nothing is copied from it. Example: [CPU_CLOCK, CPU_POWER] against [CPU_CLOCK,
		/// CPU_VOLTAGE] differs at position 1 and forces a full rebuild.
		/// </summary>
		private static void LoadSettings(ref List<Monitoring.MonitorItem> current, ref List<Monitoring.MonitorItem> latest)
		{
			// obtain monitoring settings:
			current = monitoringInfos;
			latest = Bridge.Channels.Overlays.aru;

			bool changed = false;

			if (current != null)
			{
				// check for a settings different from those actually used by the layer:
				if (current.Count != latest.Count)
				{
					changed = true;
				}
				else
				{
					for (int c = 0; c < current.Count; c++)
					{
						if (current[c].code != latest[c].code)
						{
							changed = true;
							break;
						}

						if (current[c].code == Definitions.style_data_ids.FLAG_RECORD && (current[c].ఊ != latest[c].ఊ || current[c].ఋ != latest[c].ఋ))
						{
							changed = true;
							break;
						}
					}
				}
			}

			if (changed)
			{
				Close();
				current = null;
			}
		}

		/// <summary>
		/// The timer is stopped before the graphs are disposed, so no tick reaches a disposed
		/// graph. Every step checks for null, so repeated calls do nothing more.
		/// </summary>
		public static void Close()
		{
			if (OverlayWindow != null)
			{
				OverlayWindow.Shutdown();
				OverlayWindow = null;
			}

			if (timer != null)
			{
				timer.Enabled = false;
				timer.Dispose();
				timer = null;
			}

			if (graphs != null)
			{
				for (int f = 0; f < graphs.Count; f++) graphs[f].Dispose();

				graphs = null;
			}

			monitoringInfos = null;

			flagRecords = null;
		}

		/// <summary>
		/// Each tick refreshes the z-order keeper and then every graph with force false. Whether a
		/// graph reads a new value is decided inside MonitoringGraph.Refresh by its ไ counter.
		/// </summary>
		private static void OnTimerTick(object sender, EventArgs e)
		{
			if (OverlayWindow != null) OverlayWindow.Refresh();

			if (graphs != null) for (int f = 0; f < graphs.Count; f++)
				{
					graphs[f].Refresh(false);
				}
		}

		/// <summary>
		/// Sets decimals to 4 before anything else, then reads the flag records once and caches
		/// them. It returns false only when the records cannot be read, leaving label and unit as
		/// they were. Otherwise it copies Description and Unit of element subIndex of record index.
		/// </summary>
		private static bool ReadFlagRecordInfo(int index, int subIndex, ref string label, ref string unit, ref int decimals)
		{
			decimals = 4;

			if (flagRecords == null)
			{
				flagRecords = Bridge.Channels.Records.Flags2.ReadFlagRecords();

				if (flagRecords == null) return false;
			}

			label = flagRecords[index].Definition.Elements[subIndex].Description;
			unit = flagRecords[index].Definition.Elements[subIndex].Unit;

			return true;
		}

		/// <summary>
		/// One monitored item on screen. The constructor calls Update, which builds the layout,
		/// images and window. The timer then calls Refresh, which samples and redraws, and Dispose
		/// or the window's FormClosing ends it. The busy flag keeps Update, Refresh and
		/// OnFormClosing from overlapping on the same buffers.
		/// </summary>
		public class MonitoringGraph
		{
			/// <summary>
			/// Cleared by Dispose and OnFormClosing; Update and Refresh return at once when it is
			/// false.
			/// </summary>
			private bool isAlive;
			public GraphData Data;
			public GraphContextMenu ContextMenu;
			public MonitoringWindow GraphForm;
			private GraphLayout layout;
			private Image graphImage;
			private Graphics graphGraphics;
			private Image zoomedImage;
			private Image backgroundImage;
			private Image textImage;
			private ImageAttributes textAttributes;
			private Graphics textGraphics;
			private SolidBrush textBrush;
			private SolidBrush barBrush;
			private Pen barPen;
			private SolidBrush valueBrush;
			private SolidBrush selectedBarBrush;
			private Pen selectedBarPen;
			private double mouseX;
			private double mouseY;
			/// <summary>
			/// Ring buffer of samples. valueIndex points at the newest, and AddValue moves it one
			/// slot to the left with wrap-around, so reading from valueIndex forwards and wrapping
			/// goes from newest to oldest. Text mode uses a single slot.
			/// </summary>
			private double[] values;
			/// <summary>
			/// Counts samples equal to the newest one in a row; AddValue uses it to stop scrolling
			/// once the chart is uniform.
			/// </summary>
			private int unchangedCount;
			/// <summary>
			/// Set with Interlocked: 0 means free and 1 means Update, Refresh or OnFormClosing
			/// holds the graph.
			/// </summary>
			private long busy;
			private DragState dragState;

			public bool IsActive
			{
				get
				{
					return isAlive;
				}
			}

			/// <summary>
			/// Holds only zoom levels below 1, applied by resizing the finished image. Levels of 1
			/// or more are baked into the layout and leave this at 1. Example: చ 0.5 gives layout
			/// scale 1 and Zoom 0.5, while చ 2 gives layout scale 2 and Zoom 1.
			/// </summary>
			public double Zoom = 1d;
			/// <summary>
			/// Bar position under the mouse, counted from the left where bar 0 is the newest value;
			/// -1 when no bar is hovered.
			/// </summary>
			private int hoverIndex = -1;
			private int valueIndex = -1;

			/// <summary>
			/// Data must be set before the menu is built, because GraphContextMenu reads graph.Data
			/// in its constructor. The menu must exist before Update, which assigns
			/// ContextMenu.Menu to the window.
			/// </summary>
			public MonitoringGraph(GraphData _graph_data)
			{
				Data = _graph_data;
				ContextMenu = new GraphContextMenu(this);
				isAlive = true;
				Update();
			}

			/// <summary>
			/// Rebuilds everything that depends on the item's settings: layout, window (when
			/// needed), padding, event handlers, text and graph images, brushes and the value
			/// buffer. It also applies z-order. The value history is kept through ResizeValues in
			/// chart mode. It ends by releasing busy and forcing a refresh.
			/// </summary>
			public void Update()
			{
				if (!isAlive) return;

				// Waits for a Refresh or FormClosing that holds busy, calling
				// HardwareControlForm.Instance.ProcessMessages and sleeping 1 ms per pass.
				while (Interlocked.Read(ref busy) != 0L)
				{
					HardwareControlForm.Instance.ProcessMessages();
					Thread.Sleep(1);
				}

				Interlocked.Exchange(ref busy, 1L);

				try
				{
					Monitoring.MonitorItem info = Data.MonitoringInfo;

					unchangedCount = 0;
					double zoom = 1d;
					Zoom = 1d;

					// zoom levels below 1 are applied by resizing the finished image:
					if (info.చ < 1d) Zoom = info.చ;
					else zoom = info.చ;

					// The layout gets __ncaa1783b7af92523c143abe3 as its bar count, the two size
					// fields, the zoom of 1 or more, and the appearance భ.
					layout = new GraphLayout(info.__ncaa1783b7af92523c143abe3, info.__nd63f517edf31739357889ad4, info.__nb86b7f248ce3cff4ec07dbd5, zoom, info.భ);
					// Handlers are removed before the window may be replaced and added again by
					// AttachEvents below, so a kept window never gets them twice. This also means
					// the Close call below does not reach OnFormClosing, which would disable the
					// item.
					DetachEvents();

					// the window is created again when its style changed:
					if (GraphForm == null || GraphForm.WindowStyle == info.ฯ)
					{
						if (GraphForm != null)
						{
							GraphForm.Close();

							// The old form is detached from the keeper before disposal, so the
							// keeper holds no disposed form.
							if (MonitoringManager.OverlayWindow != null) MonitoringManager.OverlayWindow.Detach(GraphForm);

							GraphForm.Dispose();
						}

						GraphForm = new MonitoringWindow(!info.ฯ);
						GraphForm.ShowInTaskbar = false;
						GraphForm.ContextMenuStrip = ContextMenu.Menu;

						// int.MinValue in either coordinate makes the window use its default
						// placement instead of a stored location.
						if (info.แ != int.MinValue && info.โ != int.MinValue)
						{
							GraphForm.Placement = MonitoringWindow.StartPlacement.MANUAL;
							GraphForm.Location = new Point(info.แ, info.โ);
						}
						else
						{
							GraphForm.Placement = MonitoringWindow.StartPlacement.DEFAULT;
						}
					}

					GraphForm.Locked = info.__n6fc2399911d20d4e82fcd88e;

					// Padding is set only when ฯ is true. Example at చ 1: text mode gets 4 on the
					// left, top and right, and chart mode gets 34 left, 34 top and 17 bottom.
					if (info.ฯ)
					{
						GraphForm.BackColor = Color.FromArgb((int)info.ะ);

						if (info.భ == Monitoring.จ.TEXT)
						{
							int padding = NumberUtil.ToInt(4d * info.చ);
							GraphForm.Padding = new Padding(padding, padding, padding, 0);
						}
						else
						{
							int left = NumberUtil.ToInt(34d * info.చ);
							int top = NumberUtil.ToInt(34d * info.చ);

							// With both เ and __n3893a9c7543cf59d610a08ed set, the top padding
							// uses the left value and the bottom padding is 0.
							if (info.เ && info.__n3893a9c7543cf59d610a08ed)
							{
								GraphForm.Padding = new Padding(left, left, 0, 0);
							}
							else
							{
								int bottom = NumberUtil.ToInt(34d * info.చ / 2d);
								GraphForm.Padding = new Padding(left, top, 0, bottom);
							}
						}
					}

					AttachEvents();

					// text shadow image:
					if (textImage != null) textImage.Dispose();

					SizeF size = MeasureText();
					textImage = new Bitmap(NumberUtil.ToInt(size.Width), NumberUtil.ToInt(size.Height), PixelFormat.Format32bppArgb);

					if (textGraphics != null) textGraphics.Dispose();

					textGraphics = GraphicsHelper.CreateGraphics(textImage);

					// Keeps red, green and blue unchanged and multiplies alpha by 0.5, so the
					// shadow drawn through textAttributes appears at half opacity.
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix00 = 1f;
					matrix.Matrix11 = 1f;
					matrix.Matrix22 = 1f;
					matrix.Matrix44 = 1f;
					matrix.Matrix33 = 0.5f;

					if (textAttributes != null) textAttributes.Dispose();

					textAttributes = new ImageAttributes();
					textAttributes.SetColorMatrix(matrix);

					// graph image:
					if (graphImage != null) graphImage.Dispose();

					// Chart images take the layout size; text images take the measured text size.
					if (info.భ == Monitoring.จ.CHART) graphImage = new Bitmap(NumberUtil.ToInt(layout.Width), NumberUtil.ToInt(layout.Height), PixelFormat.Format32bppArgb);
					else graphImage = new Bitmap(NumberUtil.ToInt(size.Width), NumberUtil.ToInt(size.Height), PixelFormat.Format32bppArgb);

					if (graphGraphics != null) graphGraphics.Dispose();

					graphGraphics = GraphicsHelper.CreateGraphics(graphImage);

					SetBrush(ref textBrush, Data.Style.BackgroundColor);

					if (info.భ == Monitoring.จ.CHART)
					{
						// Bars narrower than 2 px get no outline in DrawBar, so the fill switches
						// to the darker shades to stay visible. Example: size 150 at scale 1 over
						// 100 values gives BarStep 1.5 and the dark fill.
						if (layout.Metrics.BarStep >= 2d)
						{
							SetBrush(ref barBrush, Data.Style.Color);
							SetPen(ref barPen, Data.Style.DarkColor);
							SetBrush(ref selectedBarBrush, Data.Style.ShadowColor);
						}
						else
						{
							SetBrush(ref barBrush, Data.Style.DarkColor);
							SetPen(ref barPen, Data.Style.DarkColor);
							SetBrush(ref selectedBarBrush, Data.Style.DeepColor);
						}

						SetPen(ref selectedBarPen, Data.Style.DeepColor);
						SetBrush(ref valueBrush, Data.Style.LightColor);

						// Keeps the existing history when the bar count changes, instead of
						// starting empty.
						ResizeValues(info.__ncaa1783b7af92523c143abe3);

						// The grid and scale labels are rendered once into backgroundImage and
						// laid over the bars on each frame; UpdateScale redraws them when the
						// scale changes.
						if (!info.__n3893a9c7543cf59d610a08ed) DrawBackground();
					}
					else
					{
						// Text mode starts a fresh one-slot buffer on every Update, so the
						// previous reading is not kept.
						values = new double[1];
						valueIndex = 0;
					}

					// Shows the image before the first render, so the window has content and size
					// at once.
					GraphForm.ShowImage(graphImage);

					if (info.భ == Monitoring.จ.CHART) GraphForm.SetKind(MonitoringWindow.ImageKind.CHART);
					else GraphForm.SetKind(MonitoringWindow.ImageKind.TEXT);

					GraphForm.Show();

					// ON_DESKTOP attaches the window to the shared keeper. ALWAYS_ON_TOP sets
					// TopMost through both the form property and WindowHost, and any other mode
					// clears both.
					if (info.__n511684f570668052b1cac05f == Monitoring.ค.ON_DESKTOP)
					{
						if (MonitoringManager.OverlayWindow == null) MonitoringManager.OverlayWindow = new FormZOrderKeeper();

						MonitoringManager.OverlayWindow.Attach(GraphForm);
					}
					else
					{
						if (MonitoringManager.OverlayWindow != null) MonitoringManager.OverlayWindow.Detach(GraphForm);

						if (info.__n511684f570668052b1cac05f == Monitoring.ค.ALWAYS_ON_TOP)
						{
							GraphForm.TopMost = true;
							TALVALIX.Windowing.WindowHost.SetTopMost(GraphForm, true);
						}
						else
						{
							GraphForm.TopMost = false;
							TALVALIX.Windowing.WindowHost.SetTopMost(GraphForm, false);
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure is shown as a message. busy is still released below, because the
					// reset sits after the catch block.
					Lang.Messages.ShowError(ex.Message, Lang.Messages.TextKind.Literal);
				}

				Interlocked.Exchange(ref busy, 0L);

				// Counts one update tick and forces a render, but only if this call reaches the ไ
				// count, since a new GraphData starts with UpdateCount 0.
				Refresh(true);
			}

			/// <summary>
			/// Changes the buffer length while keeping the order from newest to oldest. Shrinking
			/// keeps the newest values: length 5 with valueIndex 3 shrunk to 3 gives [v3, v4, v0]
			/// and valueIndex 0. Growing adds zeros as the oldest values: length 3 with valueIndex
			/// 1 grown to 5 gives [v0, 0, 0, v1, v2] and valueIndex 3, which reads v1, v2, v0, 0,
			/// 0.
			/// </summary>
			private void ResizeValues(int count)
			{
				if (values == null)
				{
					values = new double[count];
					// On first allocation the newest slot is the last one, so the first write from
					// AddValue lands one slot to its left.
					valueIndex = values.Length - 1;
					return;
				}

				if (values.Length == count) return;

				double[] resized = new double[count];

				if (values.Length >= resized.Length)
				{
					// keep the newest values:
					int target = 0;
					int source = valueIndex;

					while (target < resized.Length && source < values.Length)
					{
						resized[target] = values[source];
						target++;
						source++;
					}

					source = 0;

					while (target < resized.Length)
					{
						resized[target] = values[source];
						target++;
						source++;
					}

					valueIndex = 0;
				}
				else
				{
					// the new empty slots become the oldest values:
					for (int n = 0; n < valueIndex; n++) resized[n] = values[n];

					int shift = resized.Length - values.Length;

					for (int source = valueIndex, target = valueIndex + shift; target < resized.Length; source++, target++)
					{
						resized[target] = values[source];
					}

					valueIndex += shift;
				}

				values = resized;
			}

			/// <summary>
			/// Measures the label with the top scale value, formatted with Decimals digits (for
			/// example "F2"), in the title font, and adds 4 px to each dimension. A Graphics from
			/// the main form's handle is used only for measuring and disposed at once.
			/// </summary>
			private SizeF MeasureText()
			{
				Graphics graphics = Graphics.FromHwnd(HardwareControlForm.Instance.Handle);
				string text = FormatText(Data.MonitoringInfo.__n31ce0a914517cd75d486517c.ToString("F" + Data.Style.Decimals), true);
				SizeF size = graphics.MeasureString(text, layout.Text.TitleFont);
				graphics.Dispose();

				size.Height = size.Height + 4f;
				size.Width = size.Width + 4f;

				return size;
			}

			/// <summary>
			/// Reuses an existing brush by changing its colour, so Update does not allocate new
			/// GDI+ brushes each time.
			/// </summary>
			private void SetBrush(ref SolidBrush brush, Color color)
			{
				if (brush == null)
				{
					brush = new SolidBrush(color);
					return;
				}

				brush.Color = color;
			}

			private void SetPen(ref Pen pen, Color color)
			{
				if (pen == null)
				{
					pen = new Pen(color);
					return;
				}

				pen.Color = color;
			}

			/// <summary>
			/// isAlive is cleared first, so Refresh and Update stop, and so the FormClosing raised
			/// by Close returns in OnFormClosing without disabling the item. Opacity 0 hides the
			/// window before it closes.
			/// </summary>
			public void Dispose()
			{
				isAlive = false;

				if (GraphForm != null)
				{
					GraphForm.Opacity = 0d;
					GraphForm.Close();
					GraphForm.Dispose();
					GraphForm = null;
				}

				if (ContextMenu != null)
				{
					ContextMenu.Dispose();
					ContextMenu = null;
				}

				DisposeBrush(valueBrush);
				DisposeBrush(selectedBarBrush);
				DisposePen(selectedBarPen);
				DisposeBrush(barBrush);
				DisposePen(barPen);
				DisposeBrush(textBrush);
				DisposeGraphics(textGraphics);
				DisposeAttributes(textAttributes);
				DisposeImage(textImage);
				DisposeImage(backgroundImage);
				DisposeImage(zoomedImage);
				DisposeGraphics(graphGraphics);
				DisposeImage(graphImage);
			}

			private void DisposeBrush(SolidBrush brush)
			{
				if (brush != null) brush.Dispose();
			}

			private void DisposePen(Pen pen)
			{
				if (pen != null) pen.Dispose();
			}

			private void DisposeImage(Image image)
			{
				if (image != null) image.Dispose();
			}

			private void DisposeGraphics(Graphics graphics)
			{
				if (graphics != null) graphics.Dispose();
			}

			private void DisposeAttributes(ImageAttributes attributes)
			{
				if (attributes != null) attributes.Dispose();
			}

			/// <summary>
			/// Called on every timer tick. If busy, the tick is skipped rather than waited for, so
			/// a tick during Update is lost. A value is read on every ไ-th call: with ไ 3, on calls
			/// 3, 6, 9 and so on; with ไ of 1 or less, on every call. ProcessDragState runs on
			/// every call that gets past busy.
			/// </summary>
			public void Refresh(bool force)
			{
				if (!isAlive) return;

				if (Interlocked.Read(ref busy) != 0L) return;

				Interlocked.Exchange(ref busy, 1L);

				Data.UpdateCount++;

				if (Data.UpdateCount >= Data.MonitoringInfo.ไ)
				{
					Data.UpdateCount = 0;

					double value = Bridge.Channels.Overlays.ReadOverlayValue(Data.MonitoringInfo.code, Data.MonitoringInfo.ఊ, Data.MonitoringInfo.ఋ);
					AddValue(value, force);
				}

				ProcessDragState();

				Interlocked.Exchange(ref busy, 0L);
			}

			/// <summary>
			/// Replaces the background bitmap with a transparent one holding the grid and the three
			/// scale labels at the current layout size.
			/// </summary>
			private void DrawBackground()
			{
				if (backgroundImage != null) backgroundImage.Dispose();

				backgroundImage = new Bitmap(NumberUtil.ToInt(layout.Width), NumberUtil.ToInt(layout.Height), PixelFormat.Format32bppArgb);

				Graphics graphics = GraphicsHelper.CreateGraphics(backgroundImage);
				graphics.Clear(Color.Transparent);

				DrawGrid(graphics);
				DrawScaleLabels(graphics);

				graphics.Dispose();
			}

			/// <summary>
			/// Draws four lines. With axis labels, GraphTop and GraphRight trade values, so the
			/// bottom and middle lines swap which one spans the full width.
			/// </summary>
			private void DrawGrid(Graphics graphics)
			{
				DrawGridLine(graphics, layout.Grid.LeftX, layout.Grid.TopY, layout.Grid.LeftX, layout.Grid.BottomY);
				DrawGridLine(graphics, layout.Grid.GraphTop, layout.Grid.RightBottomY, layout.Grid.RightX, layout.Grid.RightBottomY);
				DrawGridLine(graphics, layout.Grid.InnerRightX, layout.Grid.InnerTopY, layout.Grid.InnerLeftX, layout.Grid.InnerTopY);
				DrawGridLine(graphics, layout.Grid.GraphRight, layout.Grid.MidY, layout.Grid.GraphLeft, layout.Grid.MidY);
			}

			/// <summary>
			/// Draws each line twice on the same pixels: white at alpha 200, then black at alpha
			/// 25, blending into a light grey line.
			/// </summary>
			private void DrawGridLine(Graphics graphics, double x1, double y1, double x2, double y2)
			{
				graphics.DrawLine(GraphResources.GraphPens.LightPen, (float)x1, (float)y1, (float)x2, (float)y2);
				graphics.DrawLine(GraphResources.GraphPens.DarkPen, (float)x1, (float)y1, (float)x2, (float)y2);
			}

			/// <summary>
			/// Top and bottom labels show __n31ce0a914517cd75d486517c and
			/// __n7f399b6d02048dcc7907479e with the unit. With axis labels the scale is kept
			/// symmetric around zero, so the middle reads 0. Otherwise the middle shows half the
			/// difference, rounded to Decimals: 100 and 0 with Decimals 0 give "50 %".
			/// </summary>
			private void DrawScaleLabels(Graphics graphics)
			{
				Monitoring.MonitorItem info = Data.MonitoringInfo;

				string top;
				string middle;
				string bottom;

				if (layout.HasAxisLabels)
				{
					top = info.__n31ce0a914517cd75d486517c + " " + Data.Style.Unit;
					bottom = info.__n7f399b6d02048dcc7907479e + " " + Data.Style.Unit;
					middle = "0 " + Data.Style.Unit;
				}
				else
				{
					top = info.__n31ce0a914517cd75d486517c + " " + Data.Style.Unit;
					bottom = info.__n7f399b6d02048dcc7907479e + " " + Data.Style.Unit;

					double center = Math.Round((info.__n31ce0a914517cd75d486517c - info.__n7f399b6d02048dcc7907479e) / 2d, Data.Style.Decimals);
					middle = center + " " + Data.Style.Unit;
				}

				DrawOutlinedText(graphics, top, layout.Text.TitleFont, textBrush, layout.Text.TitleWidth, layout.Text.TitleTop, GraphResources.Fonts.FarFormat);
				DrawOutlinedText(graphics, middle, layout.Text.TitleFont, textBrush, layout.Text.TitleWidth, layout.Text.TitleMid, GraphResources.Fonts.FarFormat);
				DrawOutlinedText(graphics, bottom, layout.Text.TitleFont, textBrush, layout.Text.TitleWidth, layout.Text.ValueTop, GraphResources.Fonts.FarFormat);
			}

			/// <summary>
			/// Chart mode: a sample equal to the newest still scrolls in until the whole buffer
			/// holds it. With 60 bars and unchangedCount starting at 0, the 1st to 59th equal
			/// samples are written, and the 60th makes the count reach 60; it is decremented and
			/// nothing is written. Text mode writes only a different value. A render happens only
			/// on a write or when force is true.
			/// </summary>
			private void AddValue(double value, bool force)
			{
				bool changed = false;

				if (Data.MonitoringInfo.భ == Monitoring.จ.CHART)
				{
					if (values[valueIndex] == value)
					{
						// stop scrolling once the whole graph shows the same value:
						unchangedCount++;

						if (unchangedCount >= Data.MonitoringInfo.__ncaa1783b7af92523c143abe3) unchangedCount--;
						else changed = true;
					}
					else
					{
						changed = true;
						unchangedCount = 0;
					}

					if (changed)
					{
						// The newest value moves one slot to the left, wrapping from 0 to the last
						// slot, over the oldest value.
						valueIndex--;

						if (valueIndex < 0) valueIndex = values.Length - 1;

						values[valueIndex] = value;
					}
				}
				else if (values[0] != value)
				{
					values[0] = value;
					changed = true;
				}

				if (changed || force) Render();
			}

			/// <summary>
			/// Displays the freshly rendered frame at the graph's opacity byte.
			/// </summary>
			private void Render()
			{
				Image image = RenderImage();
				GraphForm.ShowImage(image, Data.Opacity);
			}

			/// <summary>
			/// UpdateScale runs first, because it may clamp the newest value, widen the scale and
			/// redraw the background. Bars are drawn from x 0 with the newest first, then the
			/// background is laid over them, then the title unless เ is set, then the hover value.
			/// For Zoom below 1, a resized copy is returned and the previous copy is disposed
			/// first.
			/// </summary>
			private Image RenderImage()
			{
				Monitoring.MonitorItem info = Data.MonitoringInfo;

				bool valid = UpdateScale();

				string text = FormatText(values[valueIndex], valid);
				GraphForm.Text = text;

				graphGraphics.Clear(Data.Style.ClearColor);

				if (info.భ == Monitoring.จ.TEXT)
				{
					DrawTitle(text);
				}
				else
				{
					int bar = 0;

					for (int d = valueIndex; d < values.Length; d++)
					{
						DrawBar(bar, values[d]);
						bar++;
					}

					for (int e = 0; e < valueIndex; e++)
					{
						DrawBar(bar, values[e]);
						bar++;
					}

					if (!info.__n3893a9c7543cf59d610a08ed) graphGraphics.DrawImageUnscaled(backgroundImage, 0, 0);

					if (!info.เ) DrawTitle(text);

					if (hoverIndex != -1) DrawHoverValue(hoverIndex);
				}

				if (zoomedImage != null)
				{
					zoomedImage.Dispose();
					zoomedImage = null;
				}

				if (Zoom == 1d) return graphImage;

				double width = graphImage.Width * Zoom;
				double height = graphImage.Height * Zoom;

				zoomedImage = GraphicsHelper.ResizeImage(graphImage, new Size(NumberUtil.ToInt(width), NumberUtil.ToInt(height)));
				return zoomedImage;
			}

			/// <summary>
			/// Widens the scale to fit the newest value; returns false only for a negative value
			/// under POSITIVE_ONLY, which is set to 0 in the buffer and makes the text show
			/// TEXT_INVALID. In text mode nothing is widened. Under POSITIVE_ONLY only the top
			/// value grows. In the other mode, top and bottom stay mirror images. Because info is
			/// the item itself, the widened values persist, and Refresh copies them across reloads.
			/// </summary>
			private bool UpdateScale()
			{
				Monitoring.MonitorItem info = Data.MonitoringInfo;
				double value = values[valueIndex];

				if (info.__nc260b288e70ce634423059ce == Monitoring.ญ.POSITIVE_ONLY)
				{
					if (value < 0d)
					{
						values[valueIndex] = 0d;
						return false;
					}

					if (info.భ == Monitoring.จ.TEXT) return true;

					if (!(value <= info.__n31ce0a914517cd75d486517c))
					{
						info.__n31ce0a914517cd75d486517c = value;

						if (!info.__n3893a9c7543cf59d610a08ed) DrawBackground();
					}

					return true;
				}

				if (info.భ == Monitoring.จ.TEXT) return true;

				if (value >= 0d)
				{
					if (!(value <= info.__n31ce0a914517cd75d486517c))
					{
						// the scale stays symmetric around zero:
						info.__n31ce0a914517cd75d486517c = value;
						// Example: top 10, bottom -20, value 15 sets top to 15; the mirror 20 is
						// at least 15, so top becomes 20. With value 30 instead, the mirror 20 is
						// below 30, so bottom becomes -30.
						double mirrored = info.__n7f399b6d02048dcc7907479e * -1d;

						if (mirrored >= info.__n31ce0a914517cd75d486517c) info.__n31ce0a914517cd75d486517c = mirrored;
						else info.__n7f399b6d02048dcc7907479e = info.__n31ce0a914517cd75d486517c * -1d;

						if (!info.__n3893a9c7543cf59d610a08ed) DrawBackground();
					}

					return true;
				}

				// A negative value inside the range changes nothing once axis labels are on. The
				// first negative value switches them on, which recalculates the grid and label
				// positions.
				if (layout.HasAxisLabels && !(value < info.__n7f399b6d02048dcc7907479e)) return true;

				if (!layout.HasAxisLabels) layout.HasAxisLabels = true;

				if (!(value >= info.__n7f399b6d02048dcc7907479e))
				{
					// Example: top 20, bottom -20, value -25 sets bottom to -25; the mirror 25 is
					// not below 20, so top becomes 25.
					info.__n7f399b6d02048dcc7907479e = value;
					double mirrored = info.__n7f399b6d02048dcc7907479e * -1d;

					if (mirrored < info.__n31ce0a914517cd75d486517c) info.__n7f399b6d02048dcc7907479e = info.__n31ce0a914517cd75d486517c * -1d;
					else info.__n31ce0a914517cd75d486517c = mirrored;
				}

				// Also reached when only the axis labels were switched on, since the labels and
				// grid moved.
				if (!info.__n3893a9c7543cf59d610a08ed) DrawBackground();

				return true;
			}

			/// <summary>
			/// Math.Round rounds midpoints to even: 0.125 with 2 decimals becomes 0.12. ToString
			/// uses the current culture's decimal separator.
			/// </summary>
			private string FormatText(double value, bool valid)
			{
				return FormatText(Math.Round(value, Data.Style.Decimals).ToString(), valid);
			}

			private string FormatText(string value, bool valid)
			{
				if (valid)
				{
					return Data.Style.Label + ": " + value + " " + Data.Style.Unit;
				}

				return Data.Style.Label + ": " + Lang.GetText("TEXT_INVALID");
			}

			private void DrawTitle(string text)
			{
				DrawOutlinedText(graphGraphics, text, layout.Text.TitleFont, textBrush, layout.Text.XOffset, layout.Text.YOffset, GraphResources.Fonts.DefaultFormat);
			}

			/// <summary>
			/// Places the value label next to the cursor. Mouse coordinates are window pixels, so
			/// they are divided by Zoom back to image pixels. The label sits half a text height to
			/// the right and a third above. If it would pass the image width minus LeftMargin, it
			/// is right-aligned and moved left by one text height. y is clamped between 0 and the
			/// image height minus TopMargin and the text height.
			/// </summary>
			private void DrawHoverValue(int index)
			{
				double value = 0d;

				if (!TryGetValue(index, ref value)) return;

				string text = value + " " + Data.Style.Unit;
				SizeF size = textGraphics.MeasureString(text, layout.Text.ValueFont);

				double x = mouseX / Zoom + size.Height / 2d;
				double y = mouseY / Zoom - size.Height / 3d;
				double right = x + size.Width;
				double maxX = graphImage.Width - 1;
				double maxY = graphImage.Height - 1;

				maxX -= layout.LeftMargin;
				maxY = maxY - layout.TopMargin - size.Height;

				StringFormat format;

				if (right > maxX)
				{
					format = GraphResources.Fonts.FarFormat;
					x -= size.Height;
				}
				else
				{
					format = GraphResources.Fonts.DefaultFormat;
				}

				if (y < 0d) y = 0d;
				else if (!(y <= maxY)) y = maxY;

				DrawOutlinedText(graphGraphics, text, layout.Text.TitleFont, valueBrush, x, y, format);
			}

			/// <summary>
			/// Maps a bar position (0 is the newest) to a buffer slot with wrap-around. Example:
			/// length 5, valueIndex 3, index 3 gives 6 - 5 = 1.
			/// </summary>
			private bool TryGetValue(int index, ref double value)
			{
				if (index >= 0 && index < values.Length)
				{
					int position = index + valueIndex;

					if (position >= values.Length) position -= values.Length;

					value = values[position];
					return true;
				}

				return false;
			}

			/// <summary>
			/// Draws the shadow and outline copies into textImage, 5×scale px from its origin, then
			/// lays that image over the target at half alpha through textAttributes. Then it draws
			/// the text in white and, unless the brush is white, again in the brush colour. The
			/// four black copies at ±1 px form the outline, and the grey copies at +2 px form the
			/// drop shadow. For far alignment the anchor is near textImage's right edge, so left is
			/// where the text ends. brush must be a SolidBrush, as every caller here passes.
			/// </summary>
			private void DrawOutlinedText(Graphics graphics, string text, Font font, Brush brush, double left, double top, StringFormat format)
			{
				double offsetX = 5d * layout.Scale;
				double offsetY = 5d * layout.Scale;

				if (format.Alignment == StringAlignment.Far) offsetX = textImage.Width - 5d * layout.Scale;

				// shadow:
				textGraphics.Clear(Color.Transparent);
				textGraphics.DrawString(text, font, Brushes.Gray, (float)(offsetX + 0d), (float)(offsetY + 2d), format);
				textGraphics.DrawString(text, font, Brushes.DarkSlateGray, (float)(offsetX + 2d), (float)(offsetY + 1d), format);
				textGraphics.DrawString(text, font, Brushes.DarkSlateGray, (float)(offsetX + 2d), (float)(offsetY + 2d), format);
				textGraphics.DrawString(text, font, Brushes.Black, (float)(offsetX - 1d), (float)(offsetY - 1d), format);
				textGraphics.DrawString(text, font, Brushes.Black, (float)(offsetX + 1d), (float)(offsetY - 1d), format);
				textGraphics.DrawString(text, font, Brushes.Black, (float)(offsetX - 1d), (float)(offsetY + 1d), format);
				textGraphics.DrawString(text, font, Brushes.Black, (float)(offsetX + 1d), (float)(offsetY + 1d), format);

				graphics.DrawImage(textImage, new Rectangle(NumberUtil.ToInt(left - offsetX), NumberUtil.ToInt(top - offsetY), textImage.Width, textImage.Height), 0, 0, textImage.Width, textImage.Height, GraphicsUnit.Pixel, textAttributes);

				graphics.DrawString(text, font, Brushes.White, (float)left, (float)top, format);

				if (((SolidBrush)brush).Color.ToArgb() == Color.White.ToArgb()) return;

				graphics.DrawString(text, font, brush, (float)left, (float)top, format);
			}

			/// <summary>
			/// Bar x is index×BarStep. The outline is drawn only when the bar is at least 2 px
			/// wide, and the hovered bar uses the selected brush and pen.
			/// </summary>
			public void DrawBar(int index, double value)
			{
				double x = index * layout.Metrics.BarStep;
				double width = layout.Metrics.BarStep;
				double top = 0d;
				double height = 0d;

				GetBarBounds(value, ref height, ref top);

				if (height == 0d) return;

				if (index != hoverIndex)
				{
					graphGraphics.FillRectangle(barBrush, (float)x, (float)top, (float)width, (float)height);

					if (!(width < 2d)) graphGraphics.DrawRectangle(barPen, (float)x, (float)top, (float)width, (float)height);
				}
				else
				{
					graphGraphics.FillRectangle(selectedBarBrush, (float)x, (float)top, (float)width, (float)height);

					if (!(width < 2d)) graphGraphics.DrawRectangle(selectedBarPen, (float)x, (float)top, (float)width, (float)height);
				}
			}

			/// <summary>
			/// With axis labels, zero sits at half the plot height: positive values grow up from it
			/// in proportion to the top value, and negative values grow down in proportion to the
			/// bottom value, both negative so the height is positive. Example: plot 100, top 50,
			/// value 25 gives height 25 and top 25. Without axis labels, bars rise from the bottom
			/// and are at least 1 px high: plot 100, top 200, value 50 gives height 25 and top 75.
			/// </summary>
			private void GetBarBounds(double value, ref double height, ref double top)
			{
				if (layout.HasAxisLabels)
				{
					double half = layout.Metrics.PlotHeight / 2d;

					if (!(value <= 0d))
					{
						height = half * value / Data.MonitoringInfo.__n31ce0a914517cd75d486517c;
						top = half - height;
					}
					else if (!(value >= 0d))
					{
						height = half * value / Data.MonitoringInfo.__n7f399b6d02048dcc7907479e;
						top = half;
					}
					else
					{
						height = 0d;
					}

					return;
				}

				height = layout.Metrics.PlotHeight * value / Data.MonitoringInfo.__n31ce0a914517cd75d486517c;

				if (!(height >= 1d)) height = 1d;

				top = layout.Metrics.PlotHeight - height;
			}

			/// <summary>
			/// Hover tracking exists only in chart mode, from the form itself when WindowStyle is
			/// true, otherwise from MouseSource when there is one. Move and FormClosing are always
			/// attached.
			/// </summary>
			private void AttachEvents()
			{
				if (Data.MonitoringInfo.భ == Monitoring.จ.CHART)
				{
					if (GraphForm.WindowStyle)
					{
						GraphForm.MouseMove += OnMouseMove;
						GraphForm.MouseLeave += OnMouseLeave;
					}
					else if (GraphForm.MouseSource != null)
					{
						GraphForm.MouseSource.MouseMove += OnMouseMove;
						GraphForm.MouseSource.MouseLeave += OnMouseLeave;
					}
				}

				GraphForm.Move += OnMove;
				GraphForm.FormClosing += OnFormClosing;
			}

			/// <summary>
			/// Removes handlers from both the form and MouseSource whichever was used. Removing a
			/// handler that was never added leaves a C# event unchanged.
			/// </summary>
			private void DetachEvents()
			{
				if (GraphForm == null || GraphForm.Disposing) return;

				GraphForm.MouseMove -= OnMouseMove;
				GraphForm.MouseLeave -= OnMouseLeave;

				if (GraphForm.MouseSource != null && !GraphForm.Disposing)
				{
					GraphForm.MouseSource.MouseMove -= OnMouseMove;
					GraphForm.MouseSource.MouseLeave -= OnMouseLeave;
				}

				GraphForm.Move -= OnMove;
				GraphForm.FormClosing -= OnFormClosing;
			}

			/// <summary>
			/// Point conversion through PointToClient happens only for an unlocked window with
			/// WindowStyle true. The hit test uses unzoomed coordinates: left of LeftX and above
			/// RightBottomY. The bar index uses the zoomed bar width. A bar counts as hovered only
			/// when the pointer is at or below the bar's top. Render runs only when the hovered bar
			/// changes or hovering ends.
			/// </summary>
			private void OnMouseMove(object sender, MouseEventArgs e)
			{
				Point location;

				if (!GraphForm.Locked && GraphForm.WindowStyle) location = GraphForm.PointToClient(e.Location);
				else location = e.Location;

				double x = location.X / Zoom;
				double y = location.Y / Zoom;

				if (x < layout.Grid.LeftX && !(y >= layout.Grid.RightBottomY))
				{
					double barWidth = layout.Metrics.BarStep * Zoom;
					int index = (int)(location.X / barWidth);
					double value = 0d;

					if (TryGetValue(index, ref value))
					{
						double height = 0d;
						double top = 0d;

						GetBarBounds(value, ref height, ref top);

						if (location.Y >= NumberUtil.ToInt(top * Zoom))
						{
							if (hoverIndex == index) return;

							hoverIndex = index;
							mouseX = location.X;
							mouseY = location.Y;

							Render();
							return;
						}
					}
				}

				if (hoverIndex == -1) return;

				hoverIndex = -1;
				Render();
			}

			private void OnMouseLeave(object sender, EventArgs e)
			{
				if (hoverIndex != -1)
				{
					hoverIndex = -1;
					Render();
				}
			}

			/// <summary>
			/// Stores the new position in the item right away and restarts the countdown in
			/// ProcessDragState.
			/// </summary>
			private void OnMove(object sender, EventArgs e)
			{
				Data.MonitoringInfo.แ = GraphForm.Location.X;
				Data.MonitoringInfo.โ = GraphForm.Location.Y;
				dragState = DragState.Moved;
			}

			/// <summary>
			/// Advances one step per Refresh: Moved, Pending, Applying, Waiting, then Idle with the
			/// save. The save therefore happens on the fourth refresh after the last move, about 4
			/// s at the 1000 ms interval, or later if ticks are skipped. Every new move restarts it
			/// at Moved. The save uses the same ShowOverlay call as ApplyMode.Deferred.
			/// </summary>
			private void ProcessDragState()
			{
				if (dragState == DragState.Idle) return;

				// the new position is saved a few ticks after the window stopped moving:
				if (dragState == DragState.Moved)
				{
					dragState = DragState.Pending;
					return;
				}

				if (dragState == DragState.Pending)
				{
					dragState = DragState.Applying;
					return;
				}

				if (dragState == DragState.Applying)
				{
					dragState = DragState.Waiting;
					return;
				}

				dragState = DragState.Idle;
				Bridge.Channels.Overlays.ShowOverlay(Data.MonitoringInfo, false, false);
			}

			/// <summary>
			/// Runs when the user or the Remove menu item closes the window. isAlive is cleared
			/// first so ticks stop, the method waits for a running Refresh, then marks the item
			/// Disabled and pushes it like ApplyMode.Immediate. The monitoring page is reloaded if
			/// it is the active view.
			/// </summary>
			private void OnFormClosing(object sender, FormClosingEventArgs e)
			{
				if (!isAlive) return;

				isAlive = false;
				DetachEvents();

				while (Interlocked.Read(ref busy) != 0L)
				{
					HardwareControlForm.Instance.ProcessMessages();
					Thread.Sleep(1);
				}

				Interlocked.Exchange(ref busy, 1L);

				Data.MonitoringInfo.State = Monitoring.ItemState.Disabled;
				Bridge.Channels.Overlays.ShowOverlay(Data.MonitoringInfo, false, true);

				if (HardwareControlForm.Instance.IsShown)
				{
					TALVALIX.Box page = HardwareControlForm.Instance.mainWindow.ActiveView;

					if (page != null && page.GetType() == typeof(TALVALIX.MONITORING)) HardwareControlForm.Instance.mainWindow.ReloadViewType();
				}
			}

			/// <summary>
			/// Pixel geometry for one graph at Scale. Chart mode adds a 34×scale margin on the
			/// right and bottom for labels: size 200×100 at scale 2 gives margins 68, Width 468 and
			/// Height 268. Text mode sets only zero margins and Text; Width, Height, Grid and
			/// Metrics stay unset, so only chart-mode code may use them.
			/// </summary>
			public class GraphLayout
			{
				public double Width;
				public double Height;
				public double TopMargin;
				public double LeftMargin;
				public double Scale;
				private bool hasAxisLabels;
				public GridLines Grid;
				public LabelLayout Text;
				public GraphScale Metrics;

				/// <summary>
				/// Grid and label positions depend on this flag, so setting it recalculates both.
				/// UpdateScale sets it only in chart mode, where Grid exists.
				/// </summary>
				public bool HasAxisLabels
				{
					get
					{
						return hasAxisLabels;
					}
					set
					{
						hasAxisLabels = value;
						Grid.Recalculate();
						Text.Recalculate();
					}
				}

				public GraphLayout(int value_count, double size_x, double size_y, double zoom_level, Monitoring.จ apparance)
				{
					Scale = zoom_level;

					if (apparance == Monitoring.จ.CHART)
					{
						LeftMargin = 34d * Scale;
						TopMargin = 34d * Scale;
						Width = size_x * Scale + LeftMargin;
						Height = size_y * Scale + TopMargin;

						Grid = new GridLines(this);
						Text = new LabelLayout(this, Grid, apparance);
						Metrics = new GraphScale(this, value_count);
					}
					else
					{
						LeftMargin = 0d;
						TopMargin = 0d;

						Text = new LabelLayout(this, null, apparance);
					}
				}

				public class GridLines
				{
					private GraphLayout position;
					public double LeftX;
					public double TopY;
					public double BottomY;
					public double GraphTop;
					public double RightX;
					public double RightBottomY;
					public double InnerRightX;
					public double InnerLeftX;
					public double InnerTopY;
					public double GraphRight;
					public double GraphLeft;
					public double MidY;

					public GridLines(GraphLayout _position)
					{
						position = _position;
						Recalculate();
					}

					/// <summary>
					/// Continuing the example (Width 468, Height 268, margin 68): LeftX and RightX
					/// 400, BottomY and RightBottomY 201, InnerRightX 332, InnerLeftX 399, MidY
					/// 100.5.
					/// </summary>
					internal void Recalculate()
					{
						LeftX = position.Width - position.LeftMargin;
						TopY = 0d;
						BottomY = position.Height - position.TopMargin + 1d;
						GraphTop = 0d;
						RightX = LeftX;
						RightBottomY = BottomY;
						InnerRightX = position.Width - position.LeftMargin * 2d;
						InnerLeftX = LeftX - 1d;
						InnerTopY = 0d;
						GraphRight = InnerRightX;
						GraphLeft = InnerLeftX;
						MidY = (RightBottomY - InnerTopY) / 2d;

						if (position.hasAxisLabels)
						{
							GraphTop = GraphRight;
							GraphRight = 0d;
						}
					}
				}

				public class LabelLayout
				{
					private GraphLayout position;
					private GridLines graphLines;
					private Monitoring.จ apparance;
					public double XOffset;
					public double YOffset;
					public double TitleWidth;
					public double TitleTop;
					public double TitleMid;
					public double ValueTop;
					public Font TitleFont;
					public Font ValueFont;

					public LabelLayout(GraphLayout _position, GridLines _graph_lines, Monitoring.จ _apparance)
					{
						position = _position;
						graphLines = _graph_lines;
						apparance = _apparance;
						Recalculate();
					}

					/// <summary>
					/// In chart mode, YOffset places the title just below the plot, and TitleWidth
					/// is the x where the right-aligned scale labels end. TitleMid is half of
					/// ValueTop. With axis labels, the title moves up by the distance from the
					/// bottom line to the middle line. Fonts are recreated from the shared ones at
					/// size×scale, so 18 pt becomes 36 pt at scale 2.
					/// </summary>
					internal void Recalculate()
					{
						if (apparance == Monitoring.จ.CHART)
						{
							XOffset = 0d;
							YOffset = position.Height - (position.TopMargin - 2d * position.Scale);
							TitleWidth = position.Width - position.LeftMargin - 2d * position.Scale;
							TitleTop = 0d;
							ValueTop = YOffset;
							TitleMid = (ValueTop - TitleTop) / 2d;

							if (position.hasAxisLabels) YOffset -= graphLines.RightBottomY - graphLines.MidY;
						}
						else
						{
							XOffset = 0d;
							YOffset = 0d;
						}

						Font title = GraphResources.Fonts.TitleFont;
						Font value = GraphResources.Fonts.ValueFont;

						TitleFont = new Font(title.FontFamily, (float)(title.Size * position.Scale), title.Style, title.Unit, title.GdiCharSet);
						ValueFont = new Font(value.FontFamily, (float)(value.Size * position.Scale), value.Style, value.Unit, value.GdiCharSet);
					}
				}

				/// <summary>
				/// PlotHeight is size_y×Scale and BarStep is size_x×Scale divided by the bar count.
				/// Example: 200×2 over 100 values gives BarStep 4.
				/// </summary>
				public class GraphScale
				{
					public double PlotHeight;
					public double BarStep;

					public GraphScale(GraphLayout position, int value_count)
					{
						PlotHeight = position.Height - position.TopMargin;
						BarStep = (position.Width - position.LeftMargin) / value_count;
					}
				}
			}

			internal static class GraphResources
			{
				public const double CellSize = 34d;
				public const double CellPadding = 34d;

				public static class Fonts
				{
					public static Font TitleFont;
					public static Font ValueFont;
					public static StringFormat FarFormat;
					public static StringFormat DefaultFormat;

					/// <summary>
					/// Created once and shared by every graph; LabelLayout derives scaled copies
					/// from them.
					/// </summary>
					static Fonts()
					{
						TitleFont = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
						ValueFont = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);

						DefaultFormat = new StringFormat();
						DefaultFormat.FormatFlags ^= StringFormatFlags.DirectionRightToLeft;

						FarFormat = new StringFormat();
						DefaultFormat.FormatFlags ^= StringFormatFlags.DirectionRightToLeft;
						FarFormat.Alignment = StringAlignment.Far;
					}
				}

				public static class GraphPens
				{
					/// <summary>
					/// Shared by every graph for the grid; see DrawGridLine for how the two blend.
					/// </summary>
					public static Pen LightPen = new Pen(Color.FromArgb(200, 255, 255, 255), 1f);
					public static Pen DarkPen = new Pen(Color.FromArgb(25, 0, 0, 0), 1f);
				}
			}

			/// <summary>
			/// The numeric values do not follow the order of the steps. ProcessDragState compares
			/// by name and starts from Moved.
			/// </summary>
			internal enum DragState : int
			{
				Idle = 0,
				Pending = 1,
				Applying = 2,
				Waiting = 3,
				Moved = 4,
			}
		}

		/// <summary>
		/// Per-graph display settings derived from an item. UpdateCount counts the timer refreshes
		/// since the last read.
		/// </summary>
		public class GraphData
		{
			public Monitoring.MonitorItem MonitoringInfo;
			public int UpdateCount;
			public byte Opacity = 255;
			public GraphStyle Style = new GraphStyle();

			/// <summary>
			/// Opacity and AlphaLevel are converted from fractions to bytes. The colour fields are
			/// read as packed ARGB values by Color.FromArgb. The clear colour is taken from ะ only
			/// when ฯ is true; otherwise frames are cleared to transparent.
			/// </summary>
			public GraphData(Monitoring.MonitorItem monitoring_info)
			{
				MonitoringInfo = monitoring_info;
				Opacity = ToByte(monitoring_info.ห);
				Style.AlphaLevel = ToByte(monitoring_info.ฬ);
				Style.Color = Color.FromArgb((int)monitoring_info.อ);
				Style.BackgroundColor = Color.FromArgb((int)monitoring_info.ฮ);

				if (monitoring_info.ฯ) Style.ClearColor = Color.FromArgb((int)monitoring_info.ะ);
				else Style.ClearColor = Color.Transparent;
			}

			/// <summary>
			/// Scales a fraction to 0..255 and caps it at 255: 1.0 gives 255 and 1.2 gives 306,
			/// capped to 255.
			/// </summary>
			private static byte ToByte(double value)
			{
				uint result = NumberUtil.ToUInt(value * 255d);

				if (result > 255u) result = 255u;

				return (byte)result;
			}

			/// <summary>
			/// Setting Color derives the four shades once from the base colour. Every getter
			/// applies AlphaLevel at read time, so AlphaLevel may be set before or after Color.
			/// </summary>
			public class GraphStyle
			{
				public int Decimals;
				public string Label;
				public string Unit;

				public Color Color
				{
					get
					{
						return ApplyAlpha(baseColor);
					}
					set
					{
						baseColor = value;
						UpdateDarkColor(baseColor);
						UpdateLightColor(baseColor);
						UpdateShadowColor(baseColor);
						UpdateDeepColor(baseColor);
					}
				}

				/// <summary>
				/// Only the named Color.Transparent is excluded. Color equality also compares the
				/// name, so a FromArgb colour with the same ARGB does not match it and gets the
				/// alpha applied.
				/// </summary>
				private Color ApplyAlpha(Color color)
				{
					if (color != Color.Transparent && color.A != AlphaLevel)
					{
						color = Color.FromArgb((int)AlphaLevel, color);
					}

					return color;
				}

				public Color DarkColor
				{
					get
					{
						return ApplyAlpha(darkColor);
					}
				}

				/// <summary>
				/// Lightness -0.2, clamped at 0, so a colour with lightness 0.1 becomes black. The
				/// light shade adds 0.2, capped at 1.
				/// </summary>
				private Color UpdateDarkColor(Color color)
				{
					if (color == Color.Transparent) darkColor = Color.Transparent;
					else darkColor = GraphicsHelper.HslColor.AdjustBrightness(color, -0.2);

					return darkColor;
				}

				public Color LightColor
				{
					get
					{
						return ApplyAlpha(lightColor);
					}
				}

				private Color UpdateLightColor(Color color)
				{
					if (color == Color.Transparent) lightColor = Color.Transparent;
					else lightColor = GraphicsHelper.HslColor.AdjustBrightness(color, 0.2);

					return lightColor;
				}

				public Color ShadowColor
				{
					get
					{
						return ApplyAlpha(shadowColor);
					}
				}

				/// <summary>
				/// Hue turned a quarter circle and lightness lowered by 0.1; the deep shade below
				/// uses the same hue turn and lowers lightness by 0.3.
				/// </summary>
				private Color UpdateShadowColor(Color color)
				{
					if (color == Color.Transparent) shadowColor = Color.Transparent;
					else shadowColor = GraphicsHelper.HslColor.ShiftHsl(color, 0.25, -0.1, 0d);

					return shadowColor;
				}

				public Color DeepColor
				{
					get
					{
						return ApplyAlpha(deepColor);
					}
				}

				private Color UpdateDeepColor(Color color)
				{
					if (color == Color.Transparent) deepColor = Color.Transparent;
					else deepColor = GraphicsHelper.HslColor.ShiftHsl(color, 0.25, -0.3, 0d);

					return deepColor;
				}

				public byte AlphaLevel = 255;
				private Color baseColor = Color.Transparent;
				private Color darkColor = Color.Transparent;
				private Color lightColor = Color.Transparent;
				private Color shadowColor = Color.Transparent;
				private Color deepColor = Color.Transparent;
				public Color BackgroundColor = Color.White;
				public Color ClearColor = Color.Transparent;
			}
		}

		public static class GraphicsHelper
		{
			/// <summary>
			/// Returns null for a null image. The bicubic interpolation setting is what ResizeImage
			/// relies on when it scales.
			/// </summary>
			public static Graphics CreateGraphics(Image image)
			{
				if (image == null) return null;

				Graphics graphics = Graphics.FromImage(image);
				graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				graphics.SmoothingMode = SmoothingMode.HighSpeed;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

				return graphics;
			}

			/// <summary>
			/// The caller owns the returned bitmap; RenderImage disposes the previous one before
			/// making the next.
			/// </summary>
			public static Image ResizeImage(Image image, Size size)
			{
				Image result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

				Graphics graphics = CreateGraphics(result);
				graphics.Clear(Color.Transparent);
				graphics.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
				graphics.Flush();
				graphics.Dispose();

				return result;
			}

			/// <summary>
			/// Hue, saturation and lightness as fractions from 0 to 1. The setters clamp into that
			/// range, and the constructor divides GetHue by 360. GetBrightness returns HSL
			/// lightness.
			/// </summary>
			public class HslColor
			{
				private double hue;
				private double saturation;
				private double brightness;

				public double Hue
				{
					get
					{
						return hue;
					}
					set
					{
						hue = value;
						hue = hue > 1d ? 1d : hue < 0d ? 0d : hue;
					}
				}

				public double Saturation
				{
					get
					{
						return saturation;
					}
					set
					{
						saturation = value;
						saturation = saturation > 1d ? 1d : saturation < 0d ? 0d : saturation;
					}
				}

				public double Brightness
				{
					get
					{
						return brightness;
					}
					set
					{
						brightness = value;
						brightness = brightness > 1d ? 1d : brightness < 0d ? 0d : brightness;
					}
				}

				public HslColor(Color c)
				{
					hue = c.GetHue() / 360d;
					brightness = c.GetBrightness();
					saturation = c.GetSaturation();
				}

				/// <summary>
				/// Standard HSL-to-RGB conversion. Red, green and blue sample the hue at +1/3, 0
				/// and -1/3. Example: hue 0, saturation 1, lightness 0.5 gives q 1 and p 0; red (t
				/// 1/3) falls in the q band as 1, green (t 0) gives p + 0 = 0, and blue (t 2/3)
				/// gives p = 0, so (255, 0, 0). Channels are truncated by the int cast.
				/// </summary>
				public Color ToColor()
				{
					double red = 0d;
					double green = 0d;
					double blue = 0d;

					if (brightness == 0d)
					{
						red = 0d;
						green = 0d;
						blue = 0d;
					}
					else if (saturation == 0d)
					{
						red = brightness;
						green = brightness;
						blue = brightness;
					}
					else
					{
						double q = brightness <= 0.5 ? brightness * (1d + saturation) : brightness + saturation - brightness * saturation;
						double p = 2d * brightness - q;

						double[] t = new double[3];
						t[0] = hue + 1d / 3d;
						t[1] = hue;
						t[2] = hue - 1d / 3d;

						double[] rgb = new double[3];

						for (int m = 0; m < 3; m++)
						{
							// Brings each sample back into 0..1 after the ±1/3 offset, for example
							// -1/3 becomes 2/3.
							if (t[m] < 0d) t[m]++;

							if (!(t[m] <= 1d)) t[m]--;

							if (!(6d * t[m] >= 1d)) rgb[m] = p + (q - p) * t[m] * 6d;
							else if (!(2d * t[m] >= 1d)) rgb[m] = q;
							else if (!(3d * t[m] >= 2d)) rgb[m] = p + (q - p) * (2d / 3d - t[m]) * 6d;
							else rgb[m] = p;
						}

						red = rgb[0];
						green = rgb[1];
						blue = rgb[2];
					}

					return Color.FromArgb((int)(255d * red), (int)(255d * green), (int)(255d * blue));
				}

				public static Color WithBrightness(Color color, double brightness)
				{
					HslColor hsl = new HslColor(color);
					hsl.Brightness = brightness;
					return hsl.ToColor();
				}

				public static Color AdjustBrightness(Color color, double brightness)
				{
					HslColor hsl = new HslColor(color);
					hsl.Brightness += brightness;
					return hsl.ToColor();
				}

				public static Color WithSaturation(Color color, double saturation)
				{
					HslColor hsl = new HslColor(color);
					hsl.Saturation = saturation;
					return hsl.ToColor();
				}

				public static Color AdjustSaturation(Color color, double saturation)
				{
					HslColor hsl = new HslColor(color);
					hsl.Saturation += saturation;
					return hsl.ToColor();
				}

				public static Color WithHue(Color color, double hue)
				{
					HslColor hsl = new HslColor(color);
					hsl.Hue = hue;
					return hsl.ToColor();
				}

				/// <summary>
				/// Wraps once around the hue circle: 0.9 + 0.25 = 1.15 becomes 0.15.
				/// </summary>
				public static Color AdjustHue(Color color, double hue)
				{
					HslColor hsl = new HslColor(color);
					double value = hsl.Hue + hue;

					if (!(value <= 1d)) value--;
					else if (!(value >= 0d)) value = 1d + value;

					hsl.Hue = value;
					return hsl.ToColor();
				}

				/// <summary>
				/// Each component goes through its clamping setter.
				/// </summary>
				public static Color WithHsl(Color color, double hue, double brightness, double saturation)
				{
					HslColor hsl = new HslColor(color);
					hsl.Hue = hue;
					hsl.Brightness = brightness;
					hsl.Saturation = saturation;
					return hsl.ToColor();
				}

				public static Color ShiftHsl(Color color, double hue, double brightness, double saturation)
				{
					HslColor hsl = new HslColor(color);
					double value = hsl.Hue + hue;

					if (!(value <= 1d)) value--;
					else if (!(value >= 0d)) value = 1d + value;

					hsl.Hue = value;
					hsl.Brightness += brightness;
					hsl.Saturation += saturation;
					return hsl.ToColor();
				}
			}
		}

		/// <summary>
		/// The right-click menu of one graph. Most items change the graph's MonitorItem and push it
		/// back through ShowOverlay, then reload the monitoring page if it is shown. References to
		/// the lock and zoom items are kept so their state can change later.
		/// </summary>
		public class GraphContextMenu
		{
			private bool isAlive;
			public ContextMenuStrip Menu;
			private MonitoringGraph graph;
			private ToolStripMenuItem zoomInItem;
			private ToolStripMenuItem zoomOutItem;
			private ToolStripMenuItem lockItem;

			public bool IsActive
			{
				get
				{
					return isAlive;
				}
			}

			/// <summary>
			/// graph.Data must already be set, because the style, appearance and lock items are
			/// labelled from it. ApplyZoom(None) only normalizes the zoom value and the Enabled
			/// state of the zoom items, without pushing settings.
			/// </summary>
			public GraphContextMenu(MonitoringGraph graph)
			{
				this.graph = graph;

				Menu = new ContextMenuStrip();
				Menu.Opening += OnMenuOpening;
				Menu.Closed += OnMenuClosed;

				LocalizedToolStripMenuItem showItem = new LocalizedToolStripMenuItem();
				showItem.LanguageKey = "NOTIFY_ICON_SHOW_NHC";
				showItem.Image = NotifyIcons_Images.nhc2;
				showItem.Click += OnShowClick;
				Menu.Items.Add(showItem);

				Menu.Items.Add(new ToolStripSeparator());

				LocalizedToolStripMenuItem aboutItem = new LocalizedToolStripMenuItem();
				aboutItem.LanguageKey = "NOTIFY_ICON_ABOUT";
				aboutItem.Image = NotifyIcons_Images.nhc;
				aboutItem.Click += OnAboutClick;
				Menu.Items.Add(aboutItem);

				Menu.Items.Add(new ToolStripSeparator());

				ToolStripMenuItem stopItem = new ToolStripMenuItem();
				stopItem.Click += OnStopClick;
				stopItem.Image = Monitoring_Menu_Images.stop_monitoring;
				stopItem.Text = Lang.GetText("MONITORING_MENU_STOP");
				Menu.Items.Add(stopItem);

				ToolStripMenuItem removeItem = new ToolStripMenuItem();
				removeItem.Click += OnRemoveClick;
				removeItem.Image = Monitoring_Menu_Images.@remove;
				removeItem.Text = Lang.GetText("MONITORING_MENU_REMOVE");
				Menu.Items.Add(removeItem);

				Menu.Items.Add(new ToolStripSeparator());

				ToolStripMenuItem styleItem = new ToolStripMenuItem();
				styleItem.Click += OnStyleClick;
				UpdateStyleItem(styleItem);
				Menu.Items.Add(styleItem);

				ToolStripMenuItem appearanceItem = new ToolStripMenuItem();
				appearanceItem.Click += OnAppearanceClick;
				UpdateAppearanceItem(appearanceItem);
				Menu.Items.Add(appearanceItem);

				lockItem = new ToolStripMenuItem();
				lockItem.Click += OnLockClick;
				UpdateLockItem(lockItem);
				Menu.Items.Add(lockItem);

				Menu.Items.Add(new ToolStripSeparator());

				zoomInItem = new ToolStripMenuItem();
				zoomInItem.Click += OnZoomInClick;
				zoomInItem.Image = Monitoring_Menu_Images.zoom_in;
				zoomInItem.Text = Lang.GetText("MONITORING_ZOOM_IN");
				Menu.Items.Add(zoomInItem);

				zoomOutItem = new ToolStripMenuItem();
				zoomOutItem.Click += OnZoomOutClick;
				zoomOutItem.Image = Monitoring_Menu_Images.zoom_out;
				zoomOutItem.Text = Lang.GetText("MONITORING_ZOOM_OUT");
				Menu.Items.Add(zoomOutItem);

				ApplyZoom(ZoomDirection.None);

				Menu.Items.Add(new ToolStripSeparator());

				ToolStripMenuItem optionsItem = new ToolStripMenuItem();
				optionsItem.Click += OnOptionsClick;
				optionsItem.Image = Monitoring_Menu_Images.options;
				optionsItem.Text = Lang.GetText("TEXT_OPTIONS");
				Menu.Items.Add(optionsItem);

				Menu.Items.Add(new ToolStripSeparator());

				ToolStripMenuItem exitItem = new ToolStripMenuItem();
				exitItem.Click += OnExitClick;
				exitItem.Image = NotifyIcons_Images.exit;
				exitItem.Text = Lang.GetText("MONITORING_MENU_EXIT_NHC");
				Menu.Items.Add(exitItem);

				isAlive = true;
			}

			/// <summary>
			/// Dispose checks isAlive, so a run after MonitoringGraph.Dispose already released the
			/// menu does nothing.
			/// </summary>
			~GraphContextMenu()
			{
				Dispose();
			}

			public void Dispose()
			{
				if (isAlive)
				{
					isAlive = false;

					lockItem = null;
					zoomInItem = null;
					zoomOutItem = null;

					Menu.Dispose();
					Menu = null;

					graph = null;
				}
			}

			/// <summary>
			/// For ON_DESKTOP windows the form's Tag is set to true while the menu is open and
			/// cleared on close, when the window is sent back. The lock item is enabled only while
			/// ฯ is false.
			/// </summary>
			private void OnMenuOpening(object sender, CancelEventArgs e)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (info.__n511684f570668052b1cac05f == Monitoring.ค.ON_DESKTOP) graph.GraphForm.Tag = true;

				lockItem.Enabled = !graph.Data.MonitoringInfo.ฯ;
			}

			private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (info.__n511684f570668052b1cac05f == Monitoring.ค.ON_DESKTOP)
				{
					graph.GraphForm.Tag = null;
					graph.GraphForm.SendToBack();
				}
			}

			private static void OnShowClick(object sender, EventArgs e)
			{
				HardwareControlForm.Instance.ShowMainWindow(true);
			}

			private static void OnAboutClick(object sender, EventArgs e)
			{
				HardwareControlForm.Instance.ShowMainWindow(true);
				TALVALIX.NHC_MessageBoxs.If_MessageBox_Yes_NoOn(HardwareControlForm.Instance.mainWindow);
			}

			/// <summary>
			/// Flips ฯ and pushes it at once; the window is then rebuilt with the other style when
			/// the settings reach Refresh.
			/// </summary>
			private void OnStyleClick(object sender, EventArgs e)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;
				info.ฯ = !info.ฯ;

				UpdateStyleItem((ToolStripMenuItem)sender);
				ApplySettings(info, ApplyMode.Immediate);
				RefreshSettingsPage();
			}

			private void UpdateStyleItem(ToolStripMenuItem item)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (!info.ฯ)
				{
					item.Image = Monitoring_Menu_Images.window;
					item.Text = Lang.GetText("MONITORING_STYLE_WINDOW");
					return;
				}

				item.Image = Monitoring_Menu_Images.transparent;
				item.Text = Lang.GetText("MONITORING_STYLE_TRANSPARENT");
			}

			private void OnAppearanceClick(object sender, EventArgs e)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (info.భ == Monitoring.จ.CHART) info.భ = Monitoring.จ.TEXT;
				else info.భ = Monitoring.จ.CHART;

				UpdateAppearanceItem((ToolStripMenuItem)sender);
				ApplySettings(info, ApplyMode.Immediate);
				RefreshSettingsPage();
			}

			private void UpdateAppearanceItem(ToolStripMenuItem item)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (info.భ != Monitoring.จ.TEXT)
				{
					item.Image = Monitoring_Menu_Images.show_as_text;
					item.Text = Lang.GetText("MONITORING_SHOW_TEXT");
				}
				else
				{
					item.Image = Monitoring_Menu_Images.show_as_chart;
					item.Text = Lang.GetText("MONITORING_SHOW_CHART");
				}
			}

			/// <summary>
			/// Unlike style and appearance, the lock is applied to the window directly and pushed
			/// with ApplyMode.Deferred.
			/// </summary>
			private void OnLockClick(object sender, EventArgs e)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				info.__n6fc2399911d20d4e82fcd88e = !info.__n6fc2399911d20d4e82fcd88e;

				graph.GraphForm.Locked = info.__n6fc2399911d20d4e82fcd88e;
				UpdateLockItem((ToolStripMenuItem)sender);
				ApplySettings(info, ApplyMode.Deferred);
				RefreshSettingsPage();
			}

			private void UpdateLockItem(ToolStripMenuItem item)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (info.__n6fc2399911d20d4e82fcd88e)
				{
					item.Image = Monitoring_Menu_Images.unlock_window;
					item.Text = Lang.GetText("MONITORING_UNLOCK_WINDOW_IN_PLACE");
					return;
				}

				item.Image = Monitoring_Menu_Images.lock_window;
				item.Text = Lang.GetText("MONITORING_LOCK_WINDOW_IN_PLACE");
			}

			private void OnZoomInClick(object sender, EventArgs e)
			{
				ApplyZoom(ZoomDirection.In);
				RefreshSettingsPage();
			}

			private void OnZoomOutClick(object sender, EventArgs e)
			{
				ApplyZoom(ZoomDirection.Out);
				RefreshSettingsPage();
			}

			/// <summary>
			/// Zooming in adds 0.2 from 1 upwards and 0.1 below 1; zooming out subtracts 0.2 above
			/// 1 and 0.1 at or below 1, so 1.0 goes to 0.9 and back. Rounding to one decimal
			/// removes drift such as 0.30000000000000004. The result is clamped to 0.1..4, and the
			/// item at a limit is disabled: 3.9 + 0.2 = 4.1 becomes 4 and disables zoom in.
			/// </summary>
			private void ApplyZoom(ZoomDirection direction)
			{
				Monitoring.MonitorItem info = graph.Data.MonitoringInfo;

				if (direction == ZoomDirection.In)
				{
					if (info.చ >= 1d) info.చ += 0.2;
					else info.చ += 0.1;
				}
				else if (direction == ZoomDirection.Out)
				{
					if (info.చ > 1d) info.చ -= 0.2;
					else info.చ -= 0.1;
				}

				info.చ = Math.Round(info.చ, 1);

				if (!(info.చ < 4d))
				{
					info.చ = 4d;
					zoomInItem.Enabled = false;
				}
				else
				{
					zoomInItem.Enabled = true;
				}

				if (info.చ > 0.1)
				{
					zoomOutItem.Enabled = true;
				}
				else
				{
					info.చ = 0.1;
					zoomOutItem.Enabled = false;
				}

				if (direction == ZoomDirection.None) return;

				ApplySettings(info, ApplyMode.Immediate);
			}

			private void OnOptionsClick(object sender, EventArgs e)
			{
				ShowOptions();
			}

			/// <summary>
			/// Closing the form reaches OnFormClosing, which disables the item.
			/// </summary>
			private void OnRemoveClick(object sender, EventArgs e)
			{
				graph.GraphForm.Close();
			}

			/// <summary>
			/// Only marks overlays inactive; the next Refresh sees that and closes every graph.
			/// </summary>
			private void OnStopClick(object sender, EventArgs e)
			{
				Bridge.Channels.Overlays.IsActive = false;

				if (HardwareControlForm.Instance.IsShown)
				{
					TALVALIX.Box page = HardwareControlForm.Instance.mainWindow.ActiveView;

					if (page != null && page.GetType() == typeof(TALVALIX.MONITORING)) HardwareControlForm.Instance.mainWindow.ReloadViewType();
				}
			}

			private void OnExitClick(object sender, EventArgs e)
			{
				HardwareControlForm.Instance.Shutdown();
			}

			/// <summary>
			/// Both modes call ShowOverlay with false as the second argument; only the third
			/// argument differs, true for Immediate.
			/// </summary>
			private void ApplySettings(Monitoring.MonitorItem info, ApplyMode mode)
			{
				if (mode == ApplyMode.Immediate) Bridge.Channels.Overlays.ShowOverlay(info, false, true);
				else Bridge.Channels.Overlays.ShowOverlay(info, false, false);
			}

			private void RefreshSettingsPage()
			{
				if (!HardwareControlForm.Instance.IsShown) return;

				TALVALIX.Box page = HardwareControlForm.Instance.mainWindow.ActiveView;

				if (page != null && page.GetType() == typeof(TALVALIX.MONITORING))
				{
					TALVALIX.MONITORING settingsPage = (TALVALIX.MONITORING)page;
					settingsPage.ReloadMonitorItems();
				}
			}

			/// <summary>
			/// Application.DoEvents after each step lets pending messages run before ActiveView is
			/// read and the item's window is opened by its __nb80ba9ff06412149ee713b9f.
			/// </summary>
			private void ShowOptions()
			{
				HardwareControlForm.Instance.ShowMainWindow(true);
				Application.DoEvents();

				HardwareControlForm.Instance.mainWindow.ApplyMode(TALVALIX.MainView.ViewKind.Overview);
				Application.DoEvents();

				TALVALIX.Box page = HardwareControlForm.Instance.mainWindow.ActiveView;

				if (page != null && page.GetType() == typeof(TALVALIX.MONITORING))
				{
					TALVALIX.MONITORING settingsPage = (TALVALIX.MONITORING)page;
					settingsPage.OpenMonitorWindow(graph.Data.MonitoringInfo.__nb80ba9ff06412149ee713b9f);
				}
			}

			internal enum ApplyMode : int
			{
				Deferred = 0,
				Immediate = 1,
			}

			private enum ZoomDirection : int
			{
				None = 0,
				In = 1,
				Out = 2,
			}
		}

		/// <summary>
		/// Contains functions shortcut.
		/// </summary>
		public class ModeHandler
		{
			/// <summary>
			/// Handles only RequestId.MonitoringRefresh, where value must be a boxed bool passed on
			/// as the reset flag; any other request returns false.
			/// </summary>
			public static bool HandleMode(RequestId mode, object value)
			{
				switch (mode)
				{
					case RequestId.MonitoringRefresh:

						MonitoringManager.Refresh((bool)value);

						return true;
				}

				return false;
			}
		}
	}
}
