using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	/// <summary>
	/// The ACPI object explorer.
	/// </summary>
	public partial class AcpiTreeControl : DetailListView
	{
		/// <summary>
		/// Represents the update delegate for the object explorer.
		/// </summary>
		public delegate void ChangeHandler();

		private const string	ACPI_OBEX_PACKAGE					= "Package";
		private const string	ACPI_OBEX_FIELD						= "Field";
		private const string	ACPI_OBEX_INDEXFIELD				= "IndexField";
		private const string	ACPI_OBEX_NAME						= "Name";
		private const string	ACPI_OBEX_NAMES						= "Names";
		private const string	ACPI_OBEX_BUFFER					= "Buffer";
		private const string	ACPI_OBEX_RESOURCE_TEMPLATE			= "ResourceTemplate";
		private const string	ACPI_OBEX_EISAID					= "EisaId";
		private const string	ACPI_OBEX_METHOD					= "Method";
		private const string	ACPI_OBEX_nhcMethod					= "nhcMethod";
		private const string	ACPI_OBEX_SCOPE						= "Scope";
		private const string	ACPI_OBEX_DEVICE					= "Device";
		private const string	ACPI_OBEX_PROCESSOR					= "Processor";
		private const string	ACPI_OBEX_THERMALZONE				= "ThermalZone";
		private const string	ACPI_OBEX_OPERATIONREGION			= "OperationRegion";
		private const string	ACPI_OBEX_POWERRESOURCE				= "PowerResource";
		private const string	ACPI_OBEX_FIELD_REGISTER			= "Field Register";
		private const string	ACPI_OBEX_THERMAL_ZONE				= "Thermal Zone";
		private const string	ACPI_OBEX_POWER_RESOURCE			= "Power Resource";

		private const int		ACPI_OBEX_PKG_LENGTH_BITS			= 4;

		private bool			_hexMode;
		private bool			_hexModeChanged;

		/// <summary>
		/// The toolwindow update handler.
		/// </summary>
		public ChangeHandler									Changed;
		public bool												ForceUpdate;
		public bool												AutoCheck;

		private ListColumn										_nameColumn;
		private ListColumn										_valueColumn;
		private ListColumn										_currentColumn;
		private ListColumn										_extraColumn;
		private ListColumn										_kindColumn;
		private ListColumn										_tagColumn;
		private ListColumn										_cacheColumn;
		private ListColumn										_listColumn;
		private int[]											_lineToRow;
		private int												_lineIndex;
		private ListEntry										_selectedEntry;
		private MainForm2										_mainForm;
		private SourceEditor									_editor;
		private bool											_initialized;
		private AutoSizeContextMenuStrip						_contextMenu;
		private bool											_busy;
		private string											_lastRegionName;
		private int												_lastRegionLength;
		private int												_nhcEntryCount;
		private int												_selectedLine				= -1;
		private List<ListEntry>									_nameEntries				= new List<ListEntry>();

		public bool												HexMode
		{
			get { return _hexMode; }
			set
			{
				if (_hexMode != value)
				{
					_hexMode = value;

					ClearValues();

					_hexModeChanged = true;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AcpiTreeControl"/> class.
		/// </summary>
		public AcpiTreeControl()
		{
		}

		private void											ReleaseReferences									()
		{
			Changed						= null;
			_nameColumn					= null;
			_valueColumn				= null;
			_currentColumn				= null;
			_extraColumn				= null;
			_kindColumn					= null;
			_tagColumn					= null;
			_cacheColumn				= null;
			_listColumn					= null;
			_lineToRow					= null;
			_selectedEntry				= null;
			_mainForm					= null;
			_editor						= null;
			_contextMenu				= null;
		}

		/// <summary>
		/// Detach events to untracked and dispose.
		/// </summary>
		public void												DetachHandlers										()
		{
			EntrySelected				-= OnEntrySelected;
		}

		/// <summary>
		/// Fills the tree with the objects of the loaded source.
		/// </summary>
		public void												Initialize											(MainForm2 mainForm, SourceEditor editor, AutoSizeContextMenuStrip contextMenu)
		{
			SuspendLayout				( );

			_initialized				= false;
			_mainForm					= mainForm;
			_editor						= editor;
			_contextMenu				= contextMenu;

			ContextMenuStrip			= _contextMenu;

			AttachContextMenu			( );

			_lineIndex					= 0;
			_selectedLine				= -1;

			_nameColumn					= Columns[0];
			_valueColumn				= Columns[1];
			_currentColumn				= Columns[2];
			_extraColumn				= Columns[3];
			_kindColumn					= _nameColumn;
			_tagColumn					= _valueColumn;
			_cacheColumn				= _currentColumn;
			_listColumn					= _extraColumn;

			Entries.Clear				( );

			ParseBlock					(null, null, _mainForm.sourceLines.Count - 1);

			GroupNames					( );
			RebuildRows					( );
			BuildLineMap				( );
			UpdateDisplay				( );

			if (Entries.Count == 1)
			{
				Entries[0].SetExpanded(true);
			}

			_initialized				= true;

			ResumeLayout				( );
		}

		public void												AttachHandlers										()
		{
			EntrySelected				+= OnEntrySelected;
		}

		/// <summary>
		/// Releases the references held by the control.
		/// </summary>
		public void												Release												()
		{
			ReleaseReferences();
		}

		/// <summary>
		/// Selects the entry that belongs to a source line.
		/// </summary>
		public void												SelectNode											(int line)
		{
			if (line < _lineToRow.Length && _selectedLine != _lineToRow[line])
			{
				_selectedLine			= _lineToRow[line];

				_busy					= true;
				ScrollToRow				(_lineToRow[line], 10);
				_busy					= false;
			}
		}

		private void											OnEntrySelected										(object sender, EntryEventArgs e)
		{
			if (_busy)
			{
				return;
			}

			_busy						= true;

			if (e.Entry != null)
			{
				_selectedEntry			= e.Entry;

				if (AutoCheck)
				{
					RefreshNode(_selectedEntry);
				}

				int		line			= (int)e.Entry.Tag;
				string	text			= e.Entry.Cells[_valueColumn].Text;

				_editor.SelectWordsOnLine(line, text);
			}
			else
			{
				_selectedEntry			= null;
			}

			_busy						= false;
		}

		#region Explorer_Population_and_events

		private void											ParseBlock											(string scope, ListEntry parent, int endLine)
		{
			int							tableIndex		= 0;
			ListEntry					tableEntry		= null;

			try
			{
				while (true)
				{
					int					position		= -1;
					ListEntry			entry			= null;

					if (parent == tableEntry && _mainForm.lineOffsets.Count > tableIndex && _mainForm.lineOffsets[tableIndex] == _lineIndex)
					{
						ListEntry		root			= null;

						AddEntry(ref root, ref entry, _mainForm.sourceNames[tableIndex], ACPI_ObjectExplorer_Icons.tree, Translation.Translate("ACPI_TABLE") + " " + _mainForm.sourceNames[tableIndex], NodeKind.Table);

						parent			= entry;
						tableEntry		= entry;
						entry			= null;

						tableIndex++;
						_lineIndex++;
					}

					string				line			= NextLine(endLine);

					if (line == null)
					{
						return;
					}

					if (FindKeyword(line, ACPI_OBEX_FIELD, ref position))
					{
						string			regionScope		= null;
						string			regionName		= ParseName(line, ",", position, scope, ref regionScope);

						if (regionName != null)
						{
							int			regionLength	= GetRegionLength(_lineIndex - 1, regionName);

							AddEntry(ref parent, ref entry, ACPI_OBEX_FIELD, ACPI_ObjectExplorer_Icons.field, Combine(regionScope, regionName), NodeKind.FieldList, regionLength);

							if (TextUtils.IndexOf(line, "{", position) == -1)
							{
								_lineIndex++;

								if (!ParseFieldUnits(entry, regionScope, endLine))
								{
									return;
								}
							}
						}
					}

					if (FindKeyword(line, ACPI_OBEX_INDEXFIELD, ref position))
					{
						string			fieldScope		= null;
						string			fieldName		= ParseName(line, ",", position, scope, ref fieldScope);

						if (fieldName == null)
						{
							continue;
						}

						AddEntry(ref parent, ref entry, ACPI_OBEX_INDEXFIELD, ACPI_ObjectExplorer_Icons.field, Combine(fieldScope, fieldName), NodeKind.IndexField, null);

						if (TextUtils.IndexOf(line, "{", position) != -1)
						{
							continue;
						}

						_lineIndex++;

						if (!ParseFieldUnits(entry, fieldScope, endLine))
						{
							return;
						}
					}
					else if (FindKeyword(line, ACPI_OBEX_METHOD, ref position))
					{
						//
						// AML method definition
						//
						string			methodScope		= null;
						string			methodName		= ParseName(line, ",", position, scope, ref methodScope);

						if (methodName == null)
						{
							continue;
						}

						int				methodStart		= _lineIndex;

						if (!SkipBlock(endLine))
						{
							return;
						}

						LayoutOptions	options			= AnalyzeMethod(_mainForm.sourceLines, line, position, methodStart, _lineIndex);

						AddEntry(ref parent, ref entry, ACPI_OBEX_METHOD, ACPI_ObjectExplorer_Icons.method, Combine(methodScope, methodName), NodeKind.Method, options, methodStart);
					}
					else if (FindKeyword(line, ACPI_OBEX_NAME, ref position))
					{
						//
						// AML Name declaration.
						//
						string			nameScope		= null;
						int				nameEnd			= -1;
						string			name			= ParseName(line, ",", position, scope, ref nameScope, ref nameEnd);

						if (name == null)
						{
							continue;
						}

						nameEnd++;

						int				valueEnd		= TextUtils.IndexOf(line, "(", nameEnd);

						if (valueEnd == -1)
						{
							valueEnd	= TextUtils.IndexOf(line, ")", nameEnd);

							if (valueEnd == -1)
							{
								valueEnd = line.Length - 1;
							}
						}

						string			value			= line.Substring(nameEnd, valueEnd - nameEnd);

						if (FindKeyword(value, ACPI_OBEX_PACKAGE, ref valueEnd))
						{
							string		label			= Combine(nameScope, name);
							NodeData[]	items			= ParsePackage(_lineIndex, nameEnd + valueEnd, endLine);

							AddEntry(ref parent, ref entry, ACPI_OBEX_PACKAGE, ACPI_ObjectExplorer_Icons.package, label, NodeKind.Unknown, items);

							ListEntry	itemEntry		= null;

							AddPackageItems(items, ref entry, ref itemEntry, label, "");

							if (!SkipBlock(endLine))
							{
								return;
							}
						}
						else if (FindKeyword(value, ACPI_OBEX_BUFFER, ref valueEnd))
						{
							int			length			= GetBufferLength(_lineIndex, nameEnd + valueEnd);

							AddEntry(ref parent, ref entry, ACPI_OBEX_BUFFER, ACPI_ObjectExplorer_Icons.buffer, Combine(nameScope, name), NodeKind.Buffer, length);
						}
						else if (FindKeyword(value, ACPI_OBEX_RESOURCE_TEMPLATE, ref valueEnd))
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_RESOURCE_TEMPLATE, ACPI_ObjectExplorer_Icons.settings, Combine(nameScope, name), NodeKind.ResourceTemplate);
						}
						else if (FindKeyword(value, ACPI_OBEX_EISAID, ref valueEnd))
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_EISAID, ACPI_ObjectExplorer_Icons.EisaId, Combine(nameScope, name), NodeKind.EisaId);

							DescribeDevice(line, nameEnd, ref parent);
						}
						else if (name == "_HID")
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_NAME, ACPI_ObjectExplorer_Icons.name, Combine(nameScope, name), NodeKind.HardwareId);

							DescribeDevice(line, nameEnd, ref parent);
						}
						else if (TextUtils.Contains(line, "\""))
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_NAME, ACPI_ObjectExplorer_Icons.name, Combine(nameScope, name), NodeKind.NameString);

							_nameEntries.Add(entry);
						}
						else
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_NAME, ACPI_ObjectExplorer_Icons.name, Combine(nameScope, name), NodeKind.Name);

							_nameEntries.Add(entry);
						}
					}
					else if (FindKeyword(line, ACPI_OBEX_SCOPE, ref position))
					{
						string			scopePrefix		= null;
						string			scopeName		= ParseName(line, ")", position, scope, ref scopePrefix);

						if (scopeName == null)
						{
							continue;
						}

						string			label			= Combine(scopePrefix, scopeName);

						if (TextUtils.Contains(scopeName, "_TZ"))
						{
							AddEntry(ref parent, ref entry, "Thermal Zone Objects", ACPI_ObjectExplorer_Icons.temperature, label, NodeKind.ThermalZones);
						}
						else if (TextUtils.Contains(scopeName, "_GPE"))
						{
							AddEntry(ref parent, ref entry, "General Events", ACPI_ObjectExplorer_Icons.scope, label, NodeKind.GeneralEvents);
						}
						else if (TextUtils.Contains(scopeName, "_PR"))
						{
							AddEntry(ref parent, ref entry, "ACPI 1.0 Processor", ACPI_ObjectExplorer_Icons.cpu, label, NodeKind.ProcessorScope);
						}
						else if (TextUtils.Contains(scopeName, "_SB"))
						{
							AddEntry(ref parent, ref entry, "Device/Bus Objects", ACPI_ObjectExplorer_Icons.scope, label, NodeKind.SystemBus);
						}
						else if (TextUtils.Contains(scopeName, "_SI"))
						{
							AddEntry(ref parent, ref entry, "System Indicator Objects", ACPI_ObjectExplorer_Icons.scope, label, NodeKind.SystemIndicators);
						}
						else
						{
							AddEntry(ref parent, ref entry, ACPI_OBEX_SCOPE, ACPI_ObjectExplorer_Icons.scope, label, NodeKind.Scope);
						}

						int				blockEnd		= GetBlockEnd(endLine);

						if (blockEnd == -1)
						{
							continue;
						}

						ParseBlock(label, entry, blockEnd);
					}
					else if (FindKeyword(line, ACPI_OBEX_THERMALZONE, ref position))
					{
						string			zonePrefix		= null;
						string			zoneName		= ParseName(line, ")", position, scope, ref zonePrefix);

						if (zoneName == null)
						{
							continue;
						}

						AddEntry(ref parent, ref entry, ACPI_OBEX_THERMAL_ZONE, ACPI_ObjectExplorer_Icons.temperature, Combine(zonePrefix, zoneName), NodeKind.ThermalZone);

						int				blockEnd		= GetBlockEnd(endLine);

						if (blockEnd == -1)
						{
							continue;
						}

						ParseBlock(Combine(zonePrefix, zoneName), entry, blockEnd);
					}
					else if (FindKeyword(line, ACPI_OBEX_DEVICE, ref position))
					{
						string			devicePrefix	= null;
						string			deviceName		= ParseName(line, ")", position, scope, ref devicePrefix);

						if (deviceName == null)
						{
							continue;
						}

						Image			deviceImage;
						string			deviceCaption	= GetDeviceCaption(deviceName, out deviceImage);

						AddEntry(ref parent, ref entry, deviceCaption, deviceImage, Combine(devicePrefix, deviceName), NodeKind.Device);

						int				blockEnd		= GetBlockEnd(endLine);

						if (blockEnd == -1)
						{
							continue;
						}

						ParseBlock(Combine(devicePrefix, deviceName), entry, blockEnd);
					}
					else if (FindKeyword(line, ACPI_OBEX_PROCESSOR, ref position))
					{
						string			cpuPrefix		= null;
						string			cpuName			= ParseName(line, ",", position, scope, ref cpuPrefix);

						if (cpuName == null)
						{
							continue;
						}

						AddEntry(ref parent, ref entry, ACPI_OBEX_PROCESSOR, ACPI_ObjectExplorer_Icons.cpu, Combine(cpuPrefix, cpuName), NodeKind.Processor);
					}
					else if (FindKeyword(line, ACPI_OBEX_POWERRESOURCE, ref position))
					{
						string			powerPrefix		= null;
						string			powerName		= ParseName(line, ",", position, scope, ref powerPrefix);

						if (powerName == null)
						{
							continue;
						}

						AddEntry(ref parent, ref entry, ACPI_OBEX_POWER_RESOURCE, ACPI_ObjectExplorer_Icons.resource, Combine(powerPrefix, powerName), NodeKind.PowerResource);

						int				blockEnd		= GetBlockEnd(endLine);

						if (blockEnd == -1)
						{
							continue;
						}

						ParseBlock(Combine(powerPrefix, powerName), entry, blockEnd);
					}
				}
			}
			catch
			{
			}
		}

		private bool											ParseFieldUnits										(ListEntry fieldEntry, string fieldScope, int endLine)
		{
			while (true)
			{
				string					unit			= NextLine(endLine);

				if (unit == null)
				{
					return false;
				}

				unit					= unit.Trim(' ');

				if (TextUtils.Contains(unit, "}"))
				{
					return true;
				}

				if (unit == "" || unit[0] == ',' || TextUtils.Contains(unit, "Offset"))
				{
					continue;
				}

				string					unitName		= ParseFieldUnit(unit, 0);

				if (unitName == null)
				{
					continue;
				}

				ListEntry				unitEntry		= null;

				AddEntry(ref fieldEntry, ref unitEntry, ACPI_OBEX_FIELD_REGISTER, ACPI_ObjectExplorer_Icons.field2, Combine(fieldScope, unitName), NodeKind.Field);
			}
		}

		private string											GetDeviceCaption									(string name, out Image image)
		{
			if (StartsWithText(name, "USB"))		{ image = ACPI_ObjectExplorer_Icons.usb;		return "USB Device"; }
			if (StartsWithText(name, "BAT"))		{ image = ACPI_ObjectExplorer_Icons.battery;	return "Battery Device"; }
			if (StartsWithText(name, "PCI"))		{ image = ACPI_ObjectExplorer_Icons.pci;		return "PCI Bus Device"; }
			if (name == "WLAN")						{ image = ACPI_ObjectExplorer_Icons.wlan;		return "WLAN Device"; }
			if (StartsWithText(name, "LAN"))		{ image = ACPI_ObjectExplorer_Icons.device2;	return "LAN Device"; }
			if (name == "AUDO")						{ image = ACPI_ObjectExplorer_Icons.audio;		return "Audio Device"; }
			if (name == "MODM")						{ image = ACPI_ObjectExplorer_Icons.modem;		return "Modem Device"; }
			if (name == "IEEE")						{ image = ACPI_ObjectExplorer_Icons.firewire;	return "Firewire Device"; }
			if (name == "PATA")						{ image = ACPI_ObjectExplorer_Icons.SATA;		return "Parallel ATA Device"; }
			if (name == "SATA")						{ image = ACPI_ObjectExplorer_Icons.SATA;		return "Serial ATA Device"; }
			if (StartsWithText(name, "IDE"))		{ image = ACPI_ObjectExplorer_Icons.harddrive;	return "IDE Controller Device"; }
			if (name == "EIDE")						{ image = ACPI_ObjectExplorer_Icons.harddrive;	return "IDE Controller Device"; }
			if (StartsWithText(name, "AGP"))		{ image = ACPI_ObjectExplorer_Icons.agp;		return "Accelerated Graphics Port Device"; }
			if (StartsWithText(name, "VGA"))		{ image = ACPI_ObjectExplorer_Icons.agp;		return "VGA Display Device"; }
			if (StartsWithText(name, "SMB"))		{ image = ACPI_ObjectExplorer_Icons.controller;	return "SMBus Controller Device"; }
			if (name == "EHCI")						{ image = ACPI_ObjectExplorer_Icons.controller;	return "Enhanced Host Controller Interface"; }
			if (name == "SBUS")						{ image = ACPI_ObjectExplorer_Icons.bus;		return "System Bus Device"; }

			image						= ACPI_ObjectExplorer_Icons.device;

			return ACPI_OBEX_DEVICE;
		}

		private void											AddEntry											(ref ListEntry parent, ref ListEntry entry, string name, Image image, string value, NodeKind kind, object tag)
		{
			AddEntry(ref parent, ref entry, name, image, value, kind, tag, _lineIndex);
		}

		private void											AddEntry											(ref ListEntry parent, ref ListEntry entry, string name, Image image, string value, NodeKind kind)
		{
			AddEntry(ref parent, ref entry, name, image, value, kind, null, _lineIndex);
		}

		private void											AddEntry											(ref ListEntry parent, ref ListEntry entry, string name, Image image, string value, NodeKind kind, object tag, int line)
		{
			entry						= new ListEntry();
			entry.Tag					= line;

			if (parent != null)
			{
				parent.Children.Add(entry);
			}
			else
			{
				Entries.Add(entry);
			}

			ListCell					nameCell		= new ListCell(name);
			nameCell.Image				= image;
			nameCell.Tag				= kind;
			entry.Cells.Add(_nameColumn, nameCell);

			ListCell					valueCell		= new ListCell(value);
			valueCell.Tag				= tag;
			entry.Cells.Add(_valueColumn, valueCell);

			ListCell					currentCell		= new ListCell("");
			entry.Cells.Add(_currentColumn, currentCell);
		}

		private void											InsertEntry											(int index, ref ListEntry parent, ref ListEntry entry, string name, Image image, string value, NodeKind kind, object tag, int line)
		{
			entry						= new ListEntry();
			entry.Tag					= line;

			if (parent == null)
			{
				Entries.Insert(index, entry);
			}
			else
			{
				parent.Children.Insert(index, entry);
			}

			ListCell					nameCell		= new ListCell(name);
			nameCell.Image				= image;
			nameCell.Tag				= kind;
			entry.Cells.Add(_nameColumn, nameCell);

			ListCell					valueCell		= new ListCell(value);
			valueCell.Tag				= tag;
			entry.Cells.Add(_valueColumn, valueCell);

			ListCell					currentCell		= new ListCell("");
			entry.Cells.Add(_currentColumn, currentCell);
		}

		private void											AddPackageItems										(NodeData[] items, ref ListEntry parent, ref ListEntry entry, string scope, string prefix)
		{
			if (items == null)
			{
				return;
			}

			for (int i = 0; i < items.Length; i++)
			{
				AddEntry(ref parent, ref entry, "Package [" + Combine(prefix, i.ToString()) + "]", ACPI_ObjectExplorer_Icons.package2, Combine(scope, items[i].Text), NodeKind.Package, items[i]);

				if (items[i].Children != null)
				{
					ListEntry			child			= null;

					AddPackageItems(items[i].Children, ref entry, ref child, scope, i.ToString());
				}
			}
		}

		private string											NextLine											(int endLine)
		{
			if (_lineIndex >= endLine)
			{
				return null;
			}

			_lineIndex++;

			return _mainForm.sourceLines[_lineIndex];
		}

		private int												GetBlockEnd											(int endLine)
		{
			int							line			= _lineIndex + 1;
			int							depth			= 1;

			while (depth > 0)
			{
				string					text			= ReadLine(ref line, endLine);

				if (text == null)
				{
					return -1;
				}

				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == '{') depth++;
					if (text[i] == '}') depth--;
				}
			}

			return line;
		}

		private string											ReadLine											(ref int line, int endLine)
		{
			if (line < endLine)
			{
				line					= line + 1;

				return _mainForm.sourceLines[line];
			}

			return null;
		}

		private bool											SkipBlock											(int endLine)
		{
			_lineIndex++;

			int							depth			= 1;

			while (depth > 0)
			{
				string					text			= NextLine(endLine);

				if (text == null)
				{
					return false;
				}

				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == '{') depth++;
					if (text[i] == '}') depth--;
				}
			}

			return true;
		}

		private string											ParseName											(string line, string delimiter, int position, string scope, ref string prefix)
		{
			int							end				= -1;

			return ParseName(line, delimiter, position, scope, ref prefix, ref end);
		}

		private string											ParseName											(string line, string delimiter, int position, string scope, ref string prefix, ref int end)
		{
			string						result;

			try
			{
				position				= TextUtils.IndexOf(line, "(", position);

				if (position == -1)
				{
					return null;
				}

				position++;
				end						= TextUtils.IndexOf(line, delimiter, position);

				if (end == -1)
				{
					return null;
				}

				string					name			= line.Substring(position, end - position);

				if (name[0] == '\\')
				{
					name				= name.Substring(1, name.Length - 1);
					prefix				= null;
				}
				else
				{
					prefix				= scope;
				}

				result					= name;
			}
			catch
			{
				result					= null;
			}

			return result;
		}

		private string											ParseFieldUnit										(string line, int start)
		{
			try
			{
				int						end				= TextUtils.IndexOf(line, ",", start);

				if (end == -1)
				{
					return null;
				}

				return line.Substring(start, end - start);
			}
			catch
			{
				return null;
			}
		}

		private string											Combine												(string prefix, string name)
		{
			if (prefix == null || prefix == "")
			{
				return name;
			}

			if (name == null || name == "")
			{
				return prefix;
			}

			return prefix + "." + name;
		}

		private int												ParseValue											(string text, int start, int end)
		{
			bool						valid			= false;

			return ParseValue(text, start, end, ref valid);
		}

		private int												ParseValue											(string text, int start, int end, ref bool valid)
		{
			int							value			= 0;
			int							result			= 0;

			try
			{
				if (end <= start)
				{
					valid				= false;

					return 0;
				}

				string					token			= text.Substring(start, end - start).Trim(' ');

				if (token == "Ones" || token == "One")
				{
					value				= 1;
					valid				= true;
					result				= value;
				}
				else if (token == "Zero")
				{
					value				= 0;
					valid				= true;
					result				= value;
				}
				else
				{
					bool				parsed;

					if (TextUtils.Contains(token, "0x"))
					{
						token			= token.Replace("0x", "");
						parsed			= CipherTables.NumberParser.TryParseHex(token, ref value);
					}
					else
					{
						parsed			= CipherTables.NumberParser.TryParseDecimal(token, ref value);
					}

					if (parsed)
					{
						valid			= true;
						result			= value;
					}
					else
					{
						valid			= false;
						result			= 0;
					}
				}
			}
			catch
			{
				valid					= false;
				result					= 0;
			}

			return result;
		}

		private bool											StartsWithText										(string text, string prefix)
		{
			if (text.Length < prefix.Length)
			{
				return false;
			}

			if (text.Length <= prefix.Length)
			{
				return text == prefix;
			}

			return text.Substring(0, prefix.Length) == prefix;
		}

		private void											DescribeDevice										(string line, int position, ref ListEntry device)
		{
			if (device == null)
			{
				return;
			}

			string						id;

			try
			{
				int						start			= TextUtils.IndexOf(line, "\"", position) + 1;
				int						end				= TextUtils.IndexOf(line, "\"", start);

				id						= line.Substring(start, end - start);
			}
			catch
			{
				return;
			}

			string						caption			= null;
			Image						image			= null;

			switch (id)
			{
				case "PNP0B00":
				case "PNP0B01":
				case "PNP0B02":		caption = "Real-Time Clock Device";				image = ACPI_ObjectExplorer_Icons.time;			break;
				case "PNP0100":		caption = "System Timer Device";				image = ACPI_ObjectExplorer_Icons.time;			break;
				case "PNP0103":		caption = "High precision event timer";			image = ACPI_ObjectExplorer_Icons.time;			break;
				case "PNP0A08":		caption = "PCI bus 0";							image = ACPI_ObjectExplorer_Icons.pci;			break;
				case "PNP0C04":		caption = "Math Coprocessor";					image = ACPI_ObjectExplorer_Icons.math;			break;
				case "PNP0000":		caption = "Interrupt Controller";				image = ACPI_ObjectExplorer_Icons.interrupt;	break;
				case "PNP0C02":		caption = "Motherboard Registers";				image = ACPI_ObjectExplorer_Icons.register;		break;
				case "PNP0200":		caption = "Direct memory access controller";	image = ACPI_ObjectExplorer_Icons.memory;		break;
				case "PNP0A05":
				case "PNP0A06":		caption = "Generic Container Device";			image = ACPI_ObjectExplorer_Icons.container;	break;
				case "PNP0C09":		caption = "Embedded Controller Device";			image = ACPI_ObjectExplorer_Icons.controller;	break;
				case "PNP0C0A":		caption = "Control Method Battery Device";		image = ACPI_ObjectExplorer_Icons.battery;		break;
				case "PNP0C0B":		caption = "Fan Device";							image = ACPI_ObjectExplorer_Icons.fan;			break;
				case "PNP0C0C":		caption = "Power Button Device";				image = ACPI_ObjectExplorer_Icons.power2;		break;
				case "PNP0C0D":		caption = "Lid Device";							image = ACPI_ObjectExplorer_Icons.lid;			break;
				case "PNP0C0E":		caption = "Sleep Button Device";				image = ACPI_ObjectExplorer_Icons.power1;		break;
				case "PNP0C0F":		caption = "PCI Interrupt Link Device";			image = ACPI_ObjectExplorer_Icons.interrupt;	break;
				case "PNP0C80":		caption = "Memory Device";						image = ACPI_ObjectExplorer_Icons.memory;		break;
				case "ACPI0001":	caption = "SMBus 1.0 Host Controller";			image = ACPI_ObjectExplorer_Icons.controller;	break;
				case "ACPI0002":	caption = "Smart Battery Subsystem";			image = ACPI_ObjectExplorer_Icons.battery;		break;
				case "ACPI0003":	caption = "AC Device";							image = ACPI_ObjectExplorer_Icons.plug;			break;
				case "ACPI0004":	caption = "Module Device";						image = ACPI_ObjectExplorer_Icons.module;		break;
				case "ACPI0005":	caption = "SMBus 2.0 Host Controller";			image = ACPI_ObjectExplorer_Icons.controller;	break;
				case "ACPI0006":	caption = "GPE Block Device";					image = ACPI_ObjectExplorer_Icons.container;	break;
				case "ACPI0007":	caption = "Processor Device";					image = ACPI_ObjectExplorer_Icons.cpu;			break;
				case "ACPI0008":	caption = "Ambient Light Sensor Device";		image = ACPI_ObjectExplorer_Icons.light;		break;
				case "ACPI0009":	caption = "I/OxAPIC Device";					image = ACPI_ObjectExplorer_Icons.device2;		break;
				case "ACPI000A":	caption = "I/O APIC Device";					image = ACPI_ObjectExplorer_Icons.device2;		break;
				case "ACPI000B":	caption = "I/O SAPIC Device";					image = ACPI_ObjectExplorer_Icons.device2;		break;
				case "INT0800":		caption = "Intel 82802 Firmware Hub Device";	image = ACPI_ObjectExplorer_Icons.device2;		break;
			}

			if (caption == null)
			{
				return;
			}

			device.Cells[_nameColumn].Text = caption;

			if (image != null)
			{
				device.Cells[_nameColumn].Image = image;
			}
		}

		private int												GetRegionLength										(int line, string regionName)
		{
			int							length			= 0;

			if (line >= 0)
			{
				string					text			= _mainForm.sourceLines[line];
				int						position		= -1;

				if (FindKeyword(text, ACPI_OBEX_OPERATIONREGION, ref position))
				{
					position			= TextUtils.LastIndexOf(text, ",");

					if (position != -1)
					{
						position++;

						int				close			= TextUtils.IndexOf(text, ")", position);

						if (close != -1)
						{
							length				= ParseValue(text, position, close);
							_lastRegionLength	= length;
							_lastRegionName		= regionName;
						}
					}
				}

				if (length == 0 && regionName == _lastRegionName)
				{
					length				= _lastRegionLength;
				}
			}

			return length;
		}

		private int												GetBufferLength										(int line, int position)
		{
			int							length			= 0;
			string						text			= _mainForm.sourceLines[line];
			int							open			= TextUtils.IndexOf(text, "(", position);

			if (open != -1)
			{
				open++;

				int						close			= TextUtils.IndexOf(text, ")", open);

				if (close != -1)
				{
					length				= ParseValue(text, open, close);
				}
			}

			return length;
		}

		private NodeData[]										ParsePackage										(int line, int position, int endLine)
		{
			NodeData[]					items			= ParsePackageItems(line, position, endLine, "");

			return items;
		}

		private NodeData[]										ParsePackageItems									(int line, int position, int endLine, string prefix)
		{
			try
			{
				string					text			= _mainForm.sourceLines[line];
				int						count			= GetPackageLength(text, position);

				if (TextUtils.IndexOf(text, "{", position) != -1)
				{
					return null;
				}

				if (count < 1)
				{
					return null;
				}

				NodeData[]				items			= new NodeData[count];

				for (int i = 0; i < count; i++)
				{
					items[i]			= new NodeData();
				}

				line++;

				for (int x = 0; x < items.Length; x++)
				{
					line++;
					text				= _mainForm.sourceLines[line];

					if (FindKeyword(text, ACPI_OBEX_PACKAGE, ref position))
					{
						items[x].Index		= -1;
						items[x].Children	= ParsePackageItems(line, position, endLine, Combine(prefix, "PKG[" + x + "]"));

						line++;

						if (!SkipLines(ref line, endLine))
						{
							return null;
						}
					}
					else if (FindKeyword(text, ACPI_OBEX_BUFFER, ref position))
					{
						items[x].Index		= -1;

						line++;

						if (!SkipLines(ref line, endLine))
						{
							return null;
						}
					}
					else
					{
						text			= text.Trim(' ', ',');

						if (text == "")
						{
							x--;
						}
						else if (text == "}" || text == "})")
						{
							return items;
						}
						else if (text == "Zero" || text == "One" || text == "Ones")
						{
							items[x].Index	= x;
						}
						else if (TextUtils.Contains(text, "0x"))
						{
							text			= text.Replace("0x", "");

							int			value			= 0;

							items[x].Index	= CipherTables.NumberParser.TryParseHex(text, ref value) ? x : -1;
						}
					}

					items[x].Text		= Combine(prefix, "PKG[" + x + "]");
				}

				return items;
			}
			catch
			{
				return null;
			}
		}

		private int												GetPackageLength									(string text, int position)
		{
			int							length			= 0;
			int							open			= TextUtils.IndexOf(text, "(", position);

			if (open != -1)
			{
				open++;

				int						close			= TextUtils.IndexOf(text, ")", open);

				if (close != -1)
				{
					length				= ParseValue(text, open, close);
				}
			}

			return length;
		}

		private bool											SkipLines											(ref int line, int endLine)
		{
			line						= line + 1;

			int							depth			= 1;

			while (depth > 0)
			{
				if (line >= endLine)
				{
					return false;
				}

				string					text			= _mainForm.sourceLines[line];

				line					= line + 1;

				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == '{') depth++;
					if (text[i] == '}') depth--;
				}
			}

			return true;
		}

		private LayoutOptions									AnalyzeMethod										(List<string> lines, string header, int position, int start, int end)
		{
			LayoutOptions				options			= new LayoutOptions();

			options.Spacing				= CountArguments(header, position);

			if (TextUtils.IndexOf(header, "NotSerialized", position) == -1)
			{
				options.Enabled			= true;
			}

			start						+= 2;
			end--;

			for (int i = start; i <= end; i++)
			{
				int						returnPos		= TextUtils.IndexOf(lines[i], "Return");

				if (returnPos == -1)
				{
					continue;
				}

				options.Wrap			= true;

				int						open			= TextUtils.IndexOf(lines[i], "(", returnPos);

				if (open == -1)
				{
					continue;
				}

				open++;

				int						close			= TextUtils.IndexOf(lines[i], ")", open);

				if (close != -1)
				{
					bool				valid			= false;

					ParseValue(lines[i], open, close, ref valid);

					if (valid)
					{
						options.Visible	= true;

						return options;
					}
				}
			}

			return options;
		}

		private int												CountArguments										(string header, int position)
		{
			int							count			= 0;

			if (header != null && header.Length > position)
			{
				int						first			= TextUtils.IndexOf(header, ",", position);

				if (first == -1)
				{
					return count;
				}

				first++;

				if (first >= header.Length)
				{
					return count;
				}

				int						second			= TextUtils.IndexOf(header, ",", first);

				if (second == -1 || second == first)
				{
					return count;
				}

				count					= ParseValue(header, first, second);
			}

			return count;
		}

		private void											GroupNames											()
		{
			int							count			= 0;
			int							nextPosition	= -1;
			EntryCollection				owner			= null;

			for (int i = 0; i < _nameEntries.Count; i++)
			{
				if (owner == _nameEntries[i].Collection && nextPosition == _nameEntries[i].Position)
				{
					count++;
					nextPosition++;

					continue;
				}

				if (count >= 4)
				{
					ListEntry			first			= _nameEntries[i - count];
					ListEntry			ownerEntry		= owner.Owner;
					ListEntry			group			= null;

					InsertEntry(first.Position, ref ownerEntry, ref group, ACPI_OBEX_NAMES, ACPI_ObjectExplorer_Icons.name, "[ . . . ]", NodeKind.Names, null, (int)first.Tag);

					for (int j = i - count; j < i; j++)
					{
						owner.Remove(_nameEntries[j]);
						group.Children.Add(_nameEntries[j]);
					}
				}

				count					= 1;
				nextPosition			= _nameEntries[i].Position + 1;
				owner					= _nameEntries[i].Collection;
			}

			_nameEntries.Clear();
			_nameEntries				= null;
		}

		private void											BuildLineMap										()
		{
			_lineToRow					= new int[_mainForm.sourceLines.Count];

			int							next			= _mainForm.sourceLines.Count;

			FillLineMap(Entries, ref next);

			for (int i = next - 1; i >= 0; i--)
			{
				_lineToRow[i]			= _lineToRow[next];
			}
		}

		private void											FillLineMap											(EntryCollection items, ref int next)
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				if (items[i].Children.Count != 0)
				{
					FillLineMap(items[i].Children, ref next);
				}

				int						line			= (int)items[i].Tag;

				for (int j = next - 1; j >= line; j--)
				{
					_lineToRow[j]		= items[i].RowIndex;
				}

				next					= line;
			}
		}

		/// <summary>
		/// Refreshes the displayed values and raises the change handler.
		/// </summary>
		public void												UpdateValues										()
		{
			if (!_initialized)
			{
				return;
			}

			if (ForceUpdate)
			{
				ListEntry[]				visible			= VisibleEntries;

				if (visible != null)
				{
					for (int i = 0; i < visible.Length; i++)
					{
						RefreshNode(visible[i]);
					}
				}
			}

			if (Changed != null)
			{
				Changed.Invoke();
			}

			if (_hexModeChanged)
			{
				_hexModeChanged			= false;
			}
		}

		/// <summary>
		/// Reads the current value of an entry and shows it.
		/// </summary>
		public void												RefreshNode											(ListEntry entry)
		{
			if (entry == null)
			{
				return;
			}

			NodeKind					kind			= (NodeKind)entry.Cells[_kindColumn].Tag;

			switch (kind)
			{
				case NodeKind.FieldList:
				{
					try
					{
						bool			truncated		= false;
						int				count			= (int)entry.Cells[_tagColumn].Tag;

						if (count > 3)
						{
							count		= 3;
							truncated	= true;
						}

						string			name			= entry.Cells[_valueColumn].Text;
						int[]			values			= new int[count];

						for (int i = 0; i < count; i++)
						{
							if (!Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryReadSlot(name, ref values[i], 1, i, 8))
							{
								values[i] = 0;
							}
						}

						ShowValues(entry, values, truncated);
					}
					catch
					{
					}

					break;
				}
				case NodeKind.IndexField:
				case NodeKind.Method:
				case NodeKind.NhcMethod:
				{
					break;
				}
				case NodeKind.Field:
				{
					try
					{
						int				value			= 0;
						string			name			= entry.Cells[_valueColumn].Text;
						bool			valid			= Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryRead(name, ref value);

						ShowValue(entry, value, valid);
					}
					catch
					{
					}

					break;
				}
				case NodeKind.Name:
				{
					try
					{
						int				value			= 0;
						string			name			= entry.Cells[_valueColumn].Text;
						bool			valid			= Backend.Connection.Accessors.ConfigStore.NativeConfig.IntegerStore.TryRead(name, ref value);

						ShowValue(entry, value, valid);
					}
					catch
					{
					}

					break;
				}
				case NodeKind.Unknown:
				{
					try
					{
						bool			truncated		= false;
						NodeData[]		items			= (NodeData[])entry.Cells[_tagColumn].Tag;

						if (items == null)
						{
							break;
						}

						List<string>	names;

						if (entry.Cells[_listColumn].Tag == null)
						{
							names		= new List<string>(0);

							CollectNames(items, ref names);

							entry.Cells[_listColumn].Tag = names;
						}
						else
						{
							names		= (List<string>)entry.Cells[_listColumn].Tag;
						}

						int				count			= names.Count;

						if (count > 3)
						{
							count		= 3;
							truncated	= true;
						}

						string			name			= entry.Cells[_valueColumn].Text;
						int[]			values			= new int[count];

						for (int i = 0; i < count; i++)
						{
							if (!Backend.Connection.Accessors.ConfigStore.NativeConfig.StringIntStore.TryRead(name, names[i], ref values[i]))
							{
								values[i] = 0;
							}
						}

						ShowValues(entry, values, truncated);
					}
					catch
					{
					}

					break;
				}
				case NodeKind.Package:
				{
					try
					{
						int				value			= 0;
						string			text			= entry.Cells[_valueColumn].Text;
						NodeData		data			= (NodeData)entry.Cells[_tagColumn].Tag;
						string			name			= text.Substring(0, text.Length - data.Text.Length - 1);
						bool			valid			= Backend.Connection.Accessors.ConfigStore.NativeConfig.StringIntStore.TryRead(name, data.Text, ref value);

						ShowValue(entry, value, valid);
					}
					catch
					{
					}

					break;
				}
				case NodeKind.Buffer:
				{
					try
					{
						bool			truncated		= false;
						int				count			= (int)entry.Cells[_tagColumn].Tag;

						if (count > 3)
						{
							count		= 3;
							truncated	= true;
						}

						string			name			= entry.Cells[_valueColumn].Text;
						byte[]			values			= new byte[count];

						for (int i = 0; i < count; i++)
						{
							if (!Backend.Connection.Accessors.ConfigStore.NativeConfig.ByteSlotStore.TryRead(name, i, ref values[i]))
							{
								values[i] = 0;
							}
						}

						ShowValues(entry, values, truncated);
					}
					catch
					{
					}

					break;
				}
				default:
				{
					if (kind != NodeKind.Names)
					{
						return;
					}

					try
					{
						bool			truncated		= false;
						List<int>		values			= new List<int>(3);

						for (int i = 0; i < entry.Children.Count; i++)
						{
							NodeKind	childKind		= (NodeKind)entry.Children[i].Cells[_kindColumn].Tag;

							if (childKind == NodeKind.Name)
							{
								int		value			= 0;
								string	name			= entry.Children[i].Cells[_valueColumn].Text;

								Backend.Connection.Accessors.ConfigStore.NativeConfig.IntegerStore.TryRead(name, ref value);

								values.Add(value);
							}

							if (values.Count == 3)
							{
								if (entry.Children.Count > values.Count)
								{
									truncated = true;
								}

								break;
							}
						}

						ShowValues(entry, values.ToArray(), truncated);
					}
					catch
					{
					}

					break;
				}
			}
		}

		private void											ShowValue											(ListEntry entry, int value, bool valid)
		{
			if (!valid)
			{
				if (entry.Cells[_currentColumn].Text != null)
				{
					entry.Cells[_currentColumn].Text	= null;
					entry.Cells[_cacheColumn].Tag		= null;
				}

				return;
			}

			bool						changed			= false;

			if (_hexModeChanged)
			{
				changed					= true;
			}
			else if (entry.Cells[_cacheColumn].Tag == null)
			{
				changed					= true;
			}
			else if ((int)entry.Cells[_cacheColumn].Tag != value)
			{
				changed					= true;

				entry.Cells[_currentColumn].ForeColor = Color.Red;
			}

			if (changed)
			{
				entry.Cells[_cacheColumn].Tag = value;

				if (_hexMode)
				{
					entry.Cells[_currentColumn].Text = "0x" + string.Format("{0,0:X2}", value);
				}
				else
				{
					entry.Cells[_currentColumn].Text = value.ToString();
				}
			}
			else
			{
				FadeHighlight(entry);
			}
		}

		private void											ShowValues											(ListEntry entry, byte[] values, bool truncated)
		{
			int[]						converted		= new int[values.Length];

			for (int i = 0; i < values.Length; i++)
			{
				converted[i]			= values[i];
			}

			ShowValues(entry, converted, truncated);
		}

		private void											ShowValues											(ListEntry entry, int[] values, bool truncated)
		{
			if (values.Length == 0)
			{
				if (entry.Cells[_currentColumn].Text != null)
				{
					entry.Cells[_currentColumn].Text	= null;
					entry.Cells[_cacheColumn].Tag		= null;
				}

				return;
			}

			int							combined		= 0;

			for (int i = 0; i < values.Length; i++)
			{
				combined				|= values[i] << i * 8;
			}

			bool						changed			= false;

			if (_hexModeChanged)
			{
				changed					= true;
			}
			else if (entry.Cells[_cacheColumn].Tag == null)
			{
				changed					= true;
			}
			else if ((int)entry.Cells[_cacheColumn].Tag != combined)
			{
				changed					= true;

				entry.Cells[_currentColumn].ForeColor = Color.Red;
			}

			if (!changed)
			{
				FadeHighlight(entry);

				return;
			}

			entry.Cells[_cacheColumn].Tag = combined;

			string						text			= "{ ";

			for (int i = 0; i < values.Length; i++)
			{
				if (i != 0)
				{
					text				+= ";  ";
				}

				if (_hexMode)
				{
					text				= text + "0x" + string.Format("{0,0:X2}", values[i]);
				}
				else
				{
					text				= text + values[i];
				}
			}

			if (truncated)
			{
				text					+= ";  >>>";
			}

			entry.Cells[_currentColumn].Text = text + " }";
		}

		private void											FadeHighlight										(ListEntry entry)
		{
			ListCell					cell			= entry.Cells[_currentColumn];

			if (cell.ForeColor == Color.Red)
			{
				cell.ForeColor			= Color.Coral;
			}
			else if (cell.ForeColor == Color.Coral)
			{
				cell.ForeColor			= Color.DarkOrange;
			}
			else if (cell.ForeColor == Color.DarkOrange)
			{
				cell.ForeColor			= Color.Orange;
			}
			else if (cell.ForeColor == Color.Orange)
			{
				cell.ForeColor			= entry.Cells[_valueColumn].ForeColor;
			}
		}

		private void											CollectNames										(NodeData[] items, ref List<string> names)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (names.Count > 4)
				{
					return;
				}

				if (items[i].Index != -1)
				{
					names.Add(items[i].Text);

					if (names.Count > 4)
					{
						return;
					}
				}
				else if (items[i].Children != null)
				{
					CollectNames(items[i].Children, ref names);
				}
			}
		}

		private void											ClearValues											()
		{
			if (Entries == null)
			{
				return;
			}

			for (int i = 0; i < Entries.Count; i++)
			{
				ClearValues(Entries[i]);
			}
		}

		private void											ClearValues											(ListEntry entry)
		{
			if (entry == null)
			{
				return;
			}

			entry.Cells[_cacheColumn].Text	= null;
			entry.Cells[_cacheColumn].Tag	= null;

			if (entry.Children != null)
			{
				for (int i = 0; i < entry.Children.Count; i++)
				{
					ClearValues(entry.Children[i]);
				}
			}
		}

		#endregion Explorer_Population_and_events

		#region Context_Menu

		private void											AttachContextMenu									()
		{
			_contextMenu.Renderer.RenderImageMargin -= OnRenderImageMargin;
			_contextMenu.Renderer.RenderImageMargin += OnRenderImageMargin;

			_contextMenu.Opening		+= OnContextMenuOpening;
		}

		private void											OnContextMenuOpening								(object sender, CancelEventArgs e)
		{
			if (_busy)
			{
				return;
			}

			_busy						= true;

			if (_selectedEntry != null)
			{
				try
				{
					BuildContextMenu(_selectedEntry);
					ProgramHostForm.Instance.ProcessEvents();
				}
				catch
				{
				}
			}

			_busy						= false;
		}

		private void											BuildContextMenu									(ListEntry entry)
		{
			SuspendLayout();

			NodeKind					kind			= (NodeKind)entry.Cells[_kindColumn].Tag;
			string						copyText		= entry.Cells[_nameColumn].Text + ": " + entry.Cells[_valueColumn].Text;

			switch (kind)
			{
				case NodeKind.FieldList:
				case NodeKind.Buffer:
				{
					string				name			= entry.Cells[_valueColumn].Text;
					int					length			= (int)entry.Cells[_tagColumn].Tag;

					if (length < 0)
					{
						_contextMenu.Items.Clear();
						AddCopyItem(copyText);

						break;
					}

					AcpiDataEditorControl	dataEditor	= new AcpiDataEditorControl(this, kind, length, name, entry.Cells[_nameColumn].Image);

					dataEditor.EllipsisLabel.Text = name;

					HostedControlItem	item			= new HostedControlItem(dataEditor);
					item.Image			= entry.Cells[_nameColumn].Image;

					_contextMenu.Items.Clear();
					_contextMenu.Items.Add(item);

					AddCopyItem(copyText);

					break;
				}
				case NodeKind.Method:
				case NodeKind.NhcMethod:
				{
					MethodCallControl	call			= new MethodCallControl(this, _contextMenu, (LayoutOptions)entry.Cells[_tagColumn].Tag, entry.Cells[_valueColumn].Text, _hexMode);
					HostedControlItem	item			= new HostedControlItem(call);
					item.Image			= entry.Cells[_nameColumn].Image;

					_contextMenu.Items.Clear();
					_contextMenu.Items.Add(item);
					_contextMenu.Items.Add(new ToolStripSeparator());

					if (ClassDocument.Current.ParseState != null)
					{
						AddMethodItem(entry.Cells[_valueColumn].Text, kind == NodeKind.NhcMethod, (LayoutOptions)entry.Cells[_tagColumn].Tag);

						_contextMenu.Items.Add(new ToolStripSeparator());
					}

					AddCopyItem(copyText);

					break;
				}
				case NodeKind.Field:
				case NodeKind.Name:
				case NodeKind.Package:
				{
					string				itemName		= null;

					if (kind == NodeKind.Package)
					{
						NodeData		data			= (NodeData)entry.Cells[_tagColumn].Tag;

						if (data.Index < 0)
						{
							_contextMenu.Items.Clear();
							AddCopyItem(copyText);

							break;
						}

						itemName		= data.Text;
					}

					NodeEditor			nodeEditor		= new NodeEditor(this, kind, entry.Cells[_valueColumn].Text, itemName, _contextMenu, entry);

					nodeEditor.ValueBox.HeaderText	= entry.Cells[_valueColumn].Text;
					nodeEditor.ValueBox.Hexadecimal		= _hexMode;

					if (entry.Cells[_currentColumn].Tag != null)
					{
						nodeEditor.ValueBox.Value	= (uint)(int)entry.Cells[_currentColumn].Tag;
					}

					HostedControlItem	item			= new HostedControlItem(nodeEditor);
					item.Image			= entry.Cells[_nameColumn].Image;

					_contextMenu.Items.Clear();
					_contextMenu.Items.Add(item);

					if (ClassDocument.Current.ParseState != null)
					{
						_contextMenu.Items.Add(new ToolStripSeparator());

						AddRegisterItem(entry.Cells[_valueColumn].Text, kind, itemName);

						_contextMenu.Items.Add(new ToolStripSeparator());
					}

					AddCopyItem(copyText);

					break;
				}
				default:
				{
					_contextMenu.Items.Clear();
					AddCopyItem(copyText);

					break;
				}
			}

			ResumeLayout(true);
		}

		private void											AddCopyItem											(string text)
		{
			ToolStripMenuItem			item			= new ToolStripMenuItem(Translation.Translate("TEXT_COPY"), ACPI_ObjectExplorer_Images.copy, OnCopyClick);

			item.Tag					= text;
			item.ShortcutKeys			= Keys.Control | Keys.C;

			ContextMenuStrip.Items.Add(item);
		}

		private void											OnCopyClick											(object sender, EventArgs e)
		{
			string						text			= (string)((ToolStripMenuItem)sender).Tag;

			Clipboard.SetDataObject(text, true);
		}

		private void											AddMethodItem										(string name, bool isNhcMethod, LayoutOptions options)
		{
			string						text			= Translation.Translate("ACPI_CLASS_GENERATOR_ADD_METHOD");
			ToolStripMenuItem			item			= new ToolStripMenuItem(text, ACPI_ObjectExplorer_Images.csharp, OnAddMethodClick);

			item.ForeColor				= Color.MediumSeaGreen;
			item.Font					= new Font(item.Font, FontStyle.Bold);
			item.Tag					= new object[] { name, isNhcMethod, options };

			ContextMenuStrip.Items.Add(item);
		}

		private void											OnAddMethodClick									(object sender, EventArgs e)
		{
			object[]					args			= (object[])((ToolStripMenuItem)sender).Tag;
			string						name			= (string)args[0];
			bool						isNhcMethod		= (bool)args[1];
			string						source			= null;
			byte[]						data			= null;

			if (isNhcMethod && MainForm2.Instance.pairNames != null)
			{
				for (int i = 0; i < MainForm2.Instance.pairNames.Count; i += 2)
				{
					if (MainForm2.Instance.pairNames[i] == name)
					{
						source			= MainForm2.Instance.pairNames[i + 1];
						data			= MainForm2.Instance.pairData[i / 2];
					}
				}
			}

			Control						control			= ((HostedControlItem)ContextMenuStrip.Items[0]).Control;
			MethodCallControl			call			= (MethodCallControl)control;
			NhcCodeGenerator.ClassSettings	settings	= call.GetGeneratedCode();

			if (settings == null)
			{
				Translation.Messages.ShowError("ERROR_ACPI_CLASS_GENERATOR_INIT_SOURCE_CODE", Translation.Messages.TextMode.ResourceKey);
				return;
			}

			if (source != null && data != null)
			{
				settings.Value			= new object[] { source, data };
			}

			AcpiClassGeneratorForm		dialog			= new AcpiClassGeneratorForm();

			dialog.LoadSettings(settings);
			dialog.ShowDialog();
		}

		private void											AddRegisterItem										(string name, NodeKind kind, string itemName)
		{
			string						text;

			switch (kind)
			{
				case NodeKind.Field:
					text				= Translation.Translate("ACPI_CLASS_GENERATOR_ADD_FIELD_REGISTER");
					break;
				case NodeKind.Name:
					text				= Translation.Translate("ACPI_CLASS_GENERATOR_ADD_NAME_VALUE");
					break;
				case NodeKind.Package:
					text				= Translation.Translate("ACPI_CLASS_GENERATOR_ADD_PACKAGE_REGISTER");
					break;
				default:
					return;
			}

			ToolStripMenuItem			item			= new ToolStripMenuItem(text, ACPI_ObjectExplorer_Images.csharp, OnAddRegisterClick);

			item.ForeColor				= Color.MediumSeaGreen;
			item.Font					= new Font(item.Font, FontStyle.Bold);
			item.Tag					= new object[] { name, kind, itemName };

			ContextMenuStrip.Items.Add(item);
		}

		private void											OnAddRegisterClick									(object sender, EventArgs e)
		{
			Control						control			= ((HostedControlItem)ContextMenuStrip.Items[0]).Control;
			NodeEditor					nodeEditor		= (NodeEditor)control;
			NhcCodeGenerator.ClassSettings	settings	= nodeEditor.BuildMethod();

			if (settings == null)
			{
				Translation.Messages.ShowError("ERROR_ACPI_CLASS_GENERATOR_INIT_SOURCE_CODE", Translation.Messages.TextMode.ResourceKey);
				return;
			}

			AcpiClassGeneratorForm		dialog			= new AcpiClassGeneratorForm();

			dialog.LoadSettings(settings);
			dialog.ShowDialog();
		}

		private void											OnRenderImageMargin									(object sender, ToolStripRenderEventArgs e)
		{
			if (_contextMenu == null || _contextMenu.Items == null)
			{
				return;
			}

			for (int i = 0; i < _contextMenu.Items.Count; i++)
			{
				ToolStripItem			item			= _contextMenu.Items[i];

				if (item.GetType() != typeof(HostedControlItem) || item.Image == null)
				{
					continue;
				}

				float					matchX			= 1f + e.AffectedBounds.Width / 2f - item.Image.Width / 2f;
				float					matchY			= item.Bounds.Top + item.Bounds.Height / 2f - item.Image.Height / 2f;

				int						drawX			= (int)matchX;
				int						drawY			= (int)matchY;

				if (matchX % 1f > 0.5f)
				{
					drawX++;
				}

				if (matchY % 1f > 0.5f)
				{
					drawY++;
				}

				e.Graphics.DrawImageUnscaled(item.Image, drawX, drawY);
			}
		}

		#endregion Context_Menu

		/// <summary>
		/// Adds the NHC methods below the ACPI tables, or removes them when no list is given.
		/// </summary>
		public bool												LoadNodes											(List<string> methods, int[] methodLines)
		{
			bool						clearOnly		= false;

			if (methods == null)
			{
				clearOnly				= true;
			}

			if (_nhcEntryCount > 0)
			{
				Entries.RemoveAt(Entries.Count - 1);

				_nhcEntryCount			= 0;
			}

			if (!clearOnly)
			{
				ListEntry				root			= null;
				ListEntry				rootEntry		= null;

				AddEntry(ref root, ref rootEntry, ACPI_OBEX_NHC_METHODS, ACPI_ObjectExplorer_Icons.nhc, Translation.Translate("ACPI_AML_METHOD_NHC"), NodeKind.HardwareId, null, methodLines[0] - 5);

				for (int i = 0; i < methodLines.Length; i++)
				{
					ListEntry			methodEntry		= null;
					string				name			= methods[i * 2];
					string[]			source			= LineSplitter.SplitLines(methods[i * 2 + 1]);
					List<string>		lines			= new List<string>(0);

					for (int j = 0; j < source.Length; j++)
					{
						lines.Add(source[j]);
					}

					LayoutOptions		options			= AnalyzeMethod(lines, lines[0], 0, 0, lines.Count);

					AddEntry(ref rootEntry, ref methodEntry, ACPI_OBEX_nhcMethod, ACPI_ObjectExplorer_Icons.nhc_method, name, NodeKind.NhcMethod, options, methodLines[i]);
				}

				_nhcEntryCount			= methodLines.Length + 1;
			}

			RebuildRows();
			BuildLineMap();

			return true;
		}
	}
}
