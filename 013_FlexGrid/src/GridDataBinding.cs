#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.FlexGrid;
using C1.Win.FlexGrid.Localization;
using C1.Win.FlexGrid.Util;
using GroupDescription = C1.Win.FlexGrid.GroupDescription;

class GridDataBinding
{
	#region ** fields

	internal C1FlexGridBase grid;
	internal object? dataSource;
	internal CurrencyManager? currencyManager;
	internal BindingMemberInfo bindingMember;
	internal IBindingList? DataSourceHelper;
	internal PropertyDescriptorCollection? itemProperties;
	internal BoundListAdapter? boundAdapter;
	internal bool pendingEdit;
	internal bool listening;
	internal int itemCount = -1;

	#endregion

	#region ** DataBinding
	internal object? GetDataSource()
	{
		return dataSource;
	}

	internal void SetDataSource(C1FlexGridBase grid, object? dataSource)
	{
		this.grid = grid;
		if(dataSource == null)
		{
			this.bindingMember = new BindingMemberInfo(string.Empty);			
		}
		DoDataSource(dataSource, this.bindingMember, false);
	}

	internal BindingMemberInfo GetDataMember()
	{
		return this.bindingMember;
	}

	internal void SetDataMember(C1FlexGridBase grid, string? bindingMemberInfo)
	{			
		this.grid = grid;
		BindingMemberInfo saveBmi = this.bindingMember;
		try
		{
			DoDataSource(this.dataSource, new BindingMemberInfo(bindingMemberInfo ?? ""), false);
		}
		catch (Exception e)
		{
			this.grid.HandleError(-1, -1, e, true);
			this.bindingMember = saveBmi;
		}
	}

	internal void SetDataSourceDataMember(C1FlexGridBase grid, object? dataSource, string? bindingMemberInfo)
	{
		this.grid = grid;
		object? saveDataSource = this.dataSource;
		BindingMemberInfo saveBmi = this.bindingMember;
		try
		{
			DoDataSource(dataSource, new BindingMemberInfo(bindingMemberInfo ?? ""), false);
		}
		catch (Exception e)
		{
			this.grid.HandleError(-1, -1, e, true);
			this.dataSource = saveDataSource;
			this.bindingMember = saveBmi;
		}
	}

	internal void RefreshDataSource(C1FlexGridBase grid, bool updateProperties)
	{
		this.grid = grid;
		DoDataSource(this.dataSource, this.bindingMember, updateProperties);
	}

	internal void Dispose()
	{
		if (this.dataSource is IComponent)
			((IComponent)this.dataSource).Disposed -= new EventHandler(this.OnDataSourceDisposed);
		if(DataSourceHelper != null && DataSourceHelper.SupportsChangeNotification)
			DataSourceHelper.ListChanged -= new ListChangedEventHandler(this.ListChanged);
		if(currencyManager != null)
		{
			currencyManager.PositionChanged -= new EventHandler(PositionChangedHandler);
			currencyManager.ItemChanged -= new ItemChangedEventHandler(CurrentItemChangedHandler);
		}			
		dataSource = null;
		DataSourceHelper = null;
		currencyManager = null;
	}
	#endregion

	#region ** private methods

	/// <summary>
	/// Sets the data source and member at runtime.
	/// </summary>
	/// <param name="dataSource">The data source.</param>
	/// <param name="bmi">The data member.</param>
	/// <param name="updateProperties"><see langword="true"/> to refresh the data even if source and member are unchanged.</param>
	protected void DoDataSource(object? dataSource, BindingMemberInfo bmi, bool updateProperties)
	{
		// Both change flags are taken before the re-entrancy check and before any field is
		// assigned, so they compare against the binding that was active when the call began.
		bool dataSourceChanged = dataSource != this.dataSource;
		bool dataMemberChanged = !this.bindingMember.Equals(bmi);
		// Re-entrancy guard: grid callbacks raised below (FinishEditing, RefreshData, error
		// handling) can lead back here, and a nested call is dropped rather than rebinding
		// mid-switch.
		if (_evHandling)
			return;
		_evHandling = true;
		try
		{
			if (grid != null)
			{
				// Pending cell edits are committed against the old list before the source is
				// replaced, so they never land on items of the new one.
				grid.FinishEditing(true);
				grid.EditTracker.Reset();
			}

			// The Disposed handler is moved from the old component to the new one, so only the
			// current source can unbind the grid when it is disposed.
			if (this.dataSource is IComponent)
				((IComponent)this.dataSource).Disposed -= new EventHandler(this.OnDataSourceDisposed);

			this.dataSource = dataSource;
			this.bindingMember = bmi;
			
			if (this.dataSource is IComponent)
				((IComponent)this.dataSource).Disposed += new EventHandler(this.OnDataSourceDisposed);

			IBindingList? newData = null;
			CurrencyManager? newCurMgr = null;
			var bindingContext = grid.BindingContext;
			// A sited grid with no binding context still gets a fresh one, so a currency manager
			// can be resolved for it.
			if (bindingContext == null && grid.IsSited)
			{
				bindingContext = new BindingContext();
			}

			if (dataSource != null
				&& dataSource != DBNull.Value
				&& bindingContext != null)
			{
				try
				{
					// The binding context returns the same manager for the same source and member.
					// Casting to CurrencyManager fails for a member that resolves to a single
					// object; the error is reported, the guard is cleared by hand and the call
					// returns early.
					newCurMgr = (CurrencyManager)bindingContext[dataSource, bmi.BindingMember];
				}
				catch (Exception err)
				{
					_evHandling = false;
					grid.HandleError(-1, -1, err, true);
					return;
				}
				newData = newCurMgr.List as IBindingList;
			}


			// The adapter is rebuilt on every call, so it is left null whenever the list is not an
			// IBindingList.
			boundAdapter = null;
			if (newData != null)
			{
				boundAdapter = BoundControlAdapter.GetDataSource(newData);
				if (boundAdapter != null)
				{
					boundAdapter.SetBoundControl(this, grid.Name);
				}
			}

			// update data source
			if (this.currencyManager != newCurMgr || this.DataSourceHelper != newData)
			{
				if (DataSourceHelper != null && DataSourceHelper.SupportsChangeNotification)
					DataSourceHelper.ListChanged -= new ListChangedEventHandler(this.ListChanged);
				if (currencyManager != null)
				{
					currencyManager.PositionChanged -= new EventHandler(PositionChangedHandler);
					currencyManager.ItemChanged -= new ItemChangedEventHandler(CurrentItemChangedHandler);
				}
				currencyManager = newCurMgr;
				DataSourceHelper = newData;
				// The listening flag is true only while ListChanged is subscribed. When it is
				// false, changes reach the grid only through the currency manager's ItemChanged
				// event.
				listening = false;
				if (currencyManager != null)
				{
					currencyManager.PositionChanged += new EventHandler(PositionChangedHandler);
					currencyManager.ItemChanged += new ItemChangedEventHandler(CurrentItemChangedHandler);
				}
				if (DataSourceHelper != null && DataSourceHelper.SupportsChangeNotification)
				{
					DataSourceHelper.ListChanged += new ListChangedEventHandler(this.ListChanged);
					listening = true;
				}
			}
			// A first bind with an unchanged source and member would otherwise skip RefreshData
			// and leave itemProperties null, which later member access assumes to be set.
			if (currencyManager != null && itemProperties == null)
			{
				updateProperties = true;
			}
			if (dataSourceChanged || dataMemberChanged || updateProperties)
			{
				RefreshData();
			}
			// Once unbound, the filter is cleared and a full grid change is raised so no stale
			// bound content stays visible.
			if (currencyManager == null && grid != null)
			{
				grid.FilterDefinition = null;
				grid.ChangeNotifier.OnGridChanged(GridChangedTypeEnum.GridChanged);
			}
		}
		finally
		{
			_evHandling = false;
		}
	}


	bool _evHandling;

	/// <summary>
	/// Refreshes the current data source.
	/// </summary>
	protected void RefreshData()
	{
		// Unbound: content is cleared and only the columns holding a name (as AddProperty sets)
		// lose name, type and style. Other column layout is kept.
		if (currencyManager == null)
		{
			if (itemProperties != null && grid != null)
			{
				itemProperties = null;

				grid.Clear(ClearFlags.Content);
				if(grid.HasGeneratedColumns())
				{
					foreach(Column c in grid.Cols)
					{
						if(c.Name != null)
						{
							c.Name = null;
							c.DataType = null;
							c.Style = null;
						}
					}
				}
				grid.OnDataRefresh(new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
			}
		}
		else
		{
			// need to update grid count and rows state?
			try
			{
				grid.BeginUpdate();
				itemProperties = currencyManager.GetItemProperties();
				int frozenRows = grid.Rows.Frozen;
				// The count is first cut to the fixed rows and then grown, so every data row is
				// recreated rather than reused. The frozen count is saved first and restored
				// afterwards.
				grid.Rows.SetCount(grid.Rows.Fixed, false, true);
				// With multi-row on, DataCount is items times RowsPerItem, for example 10 items at
				// 3 rows each give Fixed + 30 rows.
				grid.Rows.SetCount(grid.Rows.Fixed + DataCount, false, true);
				grid.Rows.Frozen = frozenRows;
				this.itemCount = this.currencyManager.Count;

				// generate column definitions based on type
				if(grid.GeneratesColumns)
				{
					// When BindingEditable is set, the user's column layout is kept and only the
					// attribute settings are reapplied to columns whose name matches a property.
					if(!grid.BindingEditable)
					{
						IList<GroupDescription> groupDesc = grid.GroupDescriptions;
						// Group descriptions are detached while columns are rebuilt and then set
						// back, so grouping is never evaluated against a half-built column set.
						grid.GroupDescriptions = null;
						// The frozenRows variable is reused here to hold the frozen column count.
						frozenRows = grid.Cols.Frozen;
						grid.Cols.SetCount(grid.Cols.Fixed, false);
						foreach(PropertyDescriptor pd in itemProperties)
						{
							AddProperty(pd);
						}
						grid.Cols.Frozen = frozenRows;
						grid.GroupDescriptions = groupDesc;
					}
					else
					{
						foreach(PropertyDescriptor pd in itemProperties)
						{
							ApplyPropertyAttributes(pd);
						}
					}
				}

				int currentCol = grid.Col;
				if (currentCol >= grid.Cols.Count)
					currentCol = -1;
				// The row is cleared and then set again from the currency position. A column index
				// past the new column count becomes -1.
				grid.Select(-1, currentCol);
				PositionChangedHandler(this, null);

				// The horizontal scroll resets only for the outermost update. UpdateLockCount is
				// at least 1 inside the BeginUpdate above.
				if( grid.LeftCol > grid.Cols.Fixed + grid.Cols.Frozen && grid.UpdateLockCount <= 1)
					grid.LeftCol = 0;

                UpdateSortMode();

				if (!grid.BindingEditable && grid.AutoResize)
				{
					grid.AutoSizeCols();
				}
			}
			finally
			{
				grid.EndUpdate();
			}

			grid.OnDataRefresh(new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
		}
	}

	internal void AddProperty(PropertyDescriptor propDesc)
	{
		Column c = grid.Cols.Add();
		c.Name = propDesc.Name;
		c.Caption = propDesc.DisplayName;
		c.AllowEditing = !propDesc.IsReadOnly;
		c.DataType = propDesc.PropertyType;
        c.Visible = true;
        // Byte arrays and IList values get a hidden, read-only column because the grid has no
        // single editor for them.
        if (c.DataType == typeof(byte[]) || typeof(IList).IsAssignableFrom(c.DataType))
		{
            // there is no way to represent array of bytes: it might represent SQL TEXT field, and
            // also it might represent SQL BINARY or BLOB
            c.Visible = c.AllowEditing = false;
        }
		if (typeof(Image).IsAssignableFrom(c.DataType))
			c.AllowEditing = false;
		if (currencyManager != null)
		{
			DataView? dv = currencyManager.List as DataView;
			// For a DataView, a DataColumn caption replaces the display name. Attributes applied
			// next can still override it.
			if (dv != null && dv.Table.Columns.Contains(propDesc.Name))
			{
				DataColumn dc = dv.Table.Columns[propDesc.Name];
				c.Caption = dc.Caption;
			}
		}
		ApplyPropertyAttributes(propDesc);
	}

	/// <summary>
	/// Applies column attributes from PropertyDescriptor.
	/// </summary>
	/// <param name="propDesc">Property instance to take the attributes from.</param>
	private void ApplyPropertyAttributes(PropertyDescriptor propDesc)
	{
		// Settings apply only to a column whose name matches the property; otherwise nothing
		// happens.
		Column? col = grid.Cols[propDesc.Name];
		if (col != null)
		{
			IDictionary? attrColInfo = GetColumnInfo(propDesc);
			if (attrColInfo != null)
			{
				if (attrColInfo.Contains("Caption"))
					col.Caption = (string)attrColInfo["Caption"];
				if (attrColInfo.Contains("Visible"))
					col.Visible = (bool)attrColInfo["Visible"];
				if (attrColInfo.Contains("AllowEditing"))
					col.AllowEditing = (bool)attrColInfo["AllowEditing"];
				if (attrColInfo.Contains("Format"))
					col.Format = (string)attrColInfo["Format"];
				if(attrColInfo.Contains("AllowEmptyStrings") || attrColInfo.Contains("RequiredErrorMessage"))
				{
					RequiredRule rr = new RequiredRule();
					if(attrColInfo.Contains("AllowEmptyStrings"))
						rr.AllowEmptyStrings = (bool)attrColInfo["AllowEmptyStrings"];
					if(attrColInfo.Contains("RequiredErrorMessage"))
						rr.ErrorMessage = (string)attrColInfo["RequiredErrorMessage"];
					// A new rule is added on every call, so refreshing with BindingEditable set
					// appends duplicate rules to the same column.
					col.EditorValidation?.Add(rr);
				}
				if(attrColInfo.Contains("MinimumLength") || attrColInfo.Contains("MaximumLength") ||
					attrColInfo.Contains("StringLengthErrorMessage"))
				{
					StringLengthRule sl = new StringLengthRule();
					if(attrColInfo.Contains("MinimumLength"))
						sl.MinimumLength = (int)attrColInfo["MinimumLength"];
					if(attrColInfo.Contains("MaximumLength"))
						sl.MaximumLength = (int)attrColInfo["MaximumLength"];
					if(attrColInfo.Contains("StringLengthErrorMessage"))
						sl.ErrorMessage = (string)attrColInfo["StringLengthErrorMessage"];
					col.EditorValidation?.Add(sl);
				}
				if(attrColInfo.Contains("Minimum") || attrColInfo.Contains("Maximum")
					|| attrColInfo.Contains("RangeErrorMessage"))
				{
					RangeRule rg = new RangeRule();
					if(attrColInfo.Contains("Minimum"))
						rg.Minimum = attrColInfo["Minimum"];
					if(attrColInfo.Contains("Maximum"))
						rg.Maximum = attrColInfo["Maximum"];
					if(attrColInfo.Contains("RangeErrorMessage"))
						rg.ErrorMessage = (string)attrColInfo["RangeErrorMessage"];
					col.EditorValidation?.Add(rg);
				}
				if(attrColInfo.Contains("OtherProperty") || attrColInfo.Contains("CompareErrorMessage"))
				{
					CompareRule cp = new CompareRule();
					if(attrColInfo.Contains("OtherProperty"))
						cp.OtherProperty = (string)attrColInfo["OtherProperty"];
					if(attrColInfo.Contains("CompareErrorMessage"))
						cp.ErrorMessage = (string)attrColInfo["CompareErrorMessage"];
					col.EditorValidation?.Add(cp);
				}
				// masks
				if (attrColInfo.Contains("EditMask"))
					col.EditMask = (string)attrColInfo["EditMask"];

				// alignment
				if (attrColInfo.Contains("HorizontalAlignment"))
				{
					// Integer codes are mapped straight to grid alignments; 1 and 4 both give left
					// alignment and any other value leaves TextAlign unchanged.
					switch ((int)attrColInfo["HorizontalAlignment"]!)
					{
						case 0:
							col.TextAlign = TextAlignEnum.GeneralCenter;
							break;
						case 1:
						case 4:
							col.TextAlign = TextAlignEnum.LeftCenter;
							break;
						case 2:
							col.TextAlign = TextAlignEnum.CenterCenter;
							break;
						case 3:
							col.TextAlign = TextAlignEnum.RightCenter;
							break;
					}
				}

				// combo
				if (attrColInfo.Contains("ItemList") && attrColInfo.Contains("ItemListIsLookup"))
				{
					if ((bool)attrColInfo["ItemListIsLookup"]!)	// lookup binding
					{
						ITypedList? itemSource = attrColInfo["ItemList"] as ITypedList;
						if (itemSource != null)
						{
							var map = new MultiColumnDictionary(itemSource, "Value", new[] { "DisplayValue" }, 0);
							col.DataMap = map;
						}
					}
					else // simple combo
					{
						IList? itemSource = attrColInfo["ItemList"] as IList;
						if (itemSource != null)
						{
							var map = new ListDictionary();
							// Every element must be a DictionaryEntry, or the foreach cast throws.
							// Each key maps to its own string form.
							foreach (DictionaryEntry kp in itemSource)
							{
								map[kp.Key] = kp.Key.ToString();
							}
							col.DataMap = map;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Gets the column info from the specified PropertyDescriptor instance.
	/// </summary>
	/// <param name="propDesc">The PropertyDescriptor instance to take the layout from.</param>
	/// <returns>Table of column settings or null if there are none. The keys used are following:
	/// Caption, Visible, AllowEditing, Format, AllowEmptyStrings, RequiredErrorMessage,
	/// MinimumLength, MaximumLength, StringLengthErrorMessage, Minimum, Maximum,
	/// RangeErrorMessage, OtherProperty and CompareErrorMessage.</returns>
	private IDictionary? GetColumnInfo(PropertyDescriptor propDesc)
	{
		// A descriptor type that exposes a parameterless C1DataGetColumnInfo method supplies the
		// table itself. If the call throws, the code falls back to reading attributes.
		MethodInfo? method = propDesc.GetType().GetMethod("C1DataGetColumnInfo");
		if (method != null)
		{
			var parameters = method.GetParameters();
			if (parameters.Length == 0)
			{
				try
				{
					return method.Invoke(propDesc, null) as IDictionary;
				}
				catch
				{ }
			}
		}
		Dictionary<string, object>? colInfo = null;
		foreach(Attribute attr in propDesc.Attributes)
		{
			if (attr is DisplayNameAttribute)
				CopyPropValue(ref colInfo, attr, "DisplayName", "Caption");
			else if (attr is System.ComponentModel.DataAnnotations.DisplayAttribute)
			{
				// from DisplayAttribute:
				CopyPropValue(ref colInfo, attr, "Name", "Caption");
				// ShortName is copied after Name, so when both are set the short name wins as the
				// caption.
				CopyPropValue(ref colInfo, attr, "ShortName", "Caption");
				CopyPropValue(ref colInfo, attr, "AutoGenerateField", "Visible");
			}
			else if (attr is System.ComponentModel.DataAnnotations.DisplayFormatAttribute)
			{
				// from DisplayFormatAttribute:
				CopyPropValue(ref colInfo, attr, "DataFormatString", "Format");
			}
			else if (attr is System.ComponentModel.DataAnnotations.EditableAttribute)
			{
				CopyPropValue(ref colInfo, attr, "AllowEdit", "AllowEditing");
			}
			else if (attr is System.ComponentModel.DataAnnotations.RequiredAttribute)
			{
				CopyPropValue(ref colInfo, attr, "AllowEmptyStrings", "AllowEmptyStrings");
				CopyPropValue(ref colInfo, attr, "ErrorMessage", "RequiredErrorMessage");
			}
			else if (attr is System.ComponentModel.DataAnnotations.StringLengthAttribute)
			{
				CopyPropValue(ref colInfo, attr, "MinimumLength", "MinimumLength");
				CopyPropValue(ref colInfo, attr, "MaximumLength", "MaximumLength");
				CopyPropValue(ref colInfo, attr, "ErrorMessage", "StringLengthErrorMessage");
			}
			else if (attr is System.ComponentModel.DataAnnotations.RangeAttribute)
			{
				colInfo ??= new Dictionary<string, object>();
				var ra = (System.ComponentModel.DataAnnotations.RangeAttribute)attr;
				// Range bounds are coerced to the operand type, so the rule compares typed values
				// rather than the strings the attribute may hold.
				colInfo["Minimum"] = Types.Coerce(ra.Minimum, ra.OperandType, true);
				colInfo["Maximum"] = Types.Coerce(ra.Maximum, ra.OperandType, true);
				CopyPropValue(ref colInfo, attr, "ErrorMessage", "RangeErrorMessage");
			}
			else if (attr is System.ComponentModel.DataAnnotations.CompareAttribute)
			{
				CopyPropValue(ref colInfo, attr, "OtherProperty", "OtherProperty");
				CopyPropValue(ref colInfo, attr, "ErrorMessage", "CompareErrorMessage");
			}
		}
		return colInfo;
	}

	/// <summary>
	/// Checks attribute for specified property and copies value to the attributes table.
	/// </summary>
	/// <param name="colInfo">Attribute table.</param>
	/// <param name="attr">Attribute.</param>
	/// <param name="attrPropertyName">Property name to get the value of.</param>
	/// <param name="tblRecordName">Key name to save the value at.</param>
	private void CopyPropValue(ref Dictionary<string, object>? colInfo, object attr, string attrPropertyName, string tblRecordName)
	{
		// Attribute values are read by property name through reflection. Null values and getters
		// that throw add no key, and the table is created only on the first value.
		PropertyInfo? propInfo = attr.GetType().GetProperty(attrPropertyName);
		if (propInfo != null)
		{
			try
			{
				object? value = propInfo.GetValue(attr, null);
				if (value != null)
				{
					colInfo ??= new Dictionary<string, object>();
					colInfo[tblRecordName] = value;
				}
			}
			catch
			{}
		}
	}

	/// <summary>
	///  Determines current sort mode on the IBindingList and
	///  saves column sort information in the sort descriptions.
	/// </summary>
	/// <returns>true if the source supports sorting and is sorted and property descriptor has been recognized; false otherwise.</returns>
	internal bool UpdateSortMode()
	{
		var colsys = grid.ChangeNotifier;
		// Sort marks are cleared on every call, so an unsorted source or an unmatched property
		// leaves every column unmarked.
		colsys.SortDesc = new List<Column>();
		if (DataSourceHelper is null || !DataSourceHelper.SupportsSorting || !DataSourceHelper.IsSorted)
			return false;

		PropertyDescriptor? prop = DataSourceHelper.SortProperty;
		IBindingListView? dataView = this.DataSourceHelper as IBindingListView;
		if (prop == null && dataView == null)
			return false;

		List<int> cols = new List<int>();
		List<SortFlags> sorts = new List<SortFlags>();
		// Multi-column sort descriptions from IBindingListView take precedence over the single
		// SortProperty.
		if (dataView != null && dataView.SortDescriptions != null)
		{
			for (int i = 0; i < dataView.SortDescriptions.Count; i++)
			{
				prop = dataView.SortDescriptions[i].PropertyDescriptor;
				if (prop != null)
				{
					var col = grid.Cols[prop.Name];
					if (col != null)
					{
						cols.Add(col.Index);
						sorts.Add(dataView.SortDescriptions[i].SortDirection == ListSortDirection.Ascending ? SortFlags.Ascending : SortFlags.Descending);
					}
				}
			}
		}
		else if (prop != null)
		{
			var col = grid.Cols[prop.Name];
			if (col != null)
			{
				cols.Add(col.Index);
				sorts.Add(this.DataSourceHelper.SortDirection == ListSortDirection.Ascending ? SortFlags.Ascending : SortFlags.Descending);
			}
		}
		
		if (cols.Count == 0)
			return false;
		colsys.SetSortDescriptions(sorts, cols);
		return true;
	}

	/// <summary>
	/// Gets the display value for the property by the column index.
	/// </summary>
	/// <param name="oDataItem">The object to get the value from.</param>
	/// <param name="column">Column index.</param>
	/// <returns>Value formatted with string using PropertyDescriptorConverter.</returns>
	internal string? GetStringValue(object oDataItem, int column)
	{
		// This looks up a descriptor by column name and throws if itemProperties is null, that is,
		// before any binding.
		PropertyDescriptor propertyDescriptor = this.itemProperties![grid.Cols[column].Name];
		try
		{
			// The converter result replaces oDataItem. If conversion throws, the raw object's
			// ToString is returned instead.
			oDataItem = propertyDescriptor.Converter.ConvertToString(null, CultureInfo.CurrentCulture, oDataItem);
		}
		catch { } /* ignore errors during conversion */
		return oDataItem.ToString();
	}

	internal object? GetDataItem(int r)
	{
		int index = GetDataRow(r);
		if (index < 0)
			return null;
		else if (currencyManager != null && currencyManager.List != null && index < currencyManager.List.Count)
			return currencyManager.List[index];
		return null;
	}

	/// <summary>
	/// Gets the value for the specified cell using attached DataSource.
	/// </summary>
	/// <param name="r">Row index.</param>
	/// <param name="c">Column index.</param>
	/// <returns>The value.</returns>
	internal object? GetValue(int r, int c)
	{
        try
		{
            int index = GetDataRow(r);
			if (index < 0)
				return null;
			
			object dataItem = currencyManager!.List[index];
			string fieldName = GetFieldName(r, c);

			PropertyDescriptor? pd = this.itemProperties![fieldName];

			// if pd is missing in DataSource, try asking the grid
			if (pd == null)
			{
				// Fields not found on the item, such as unbound columns, are served by the grid's
				// unbound value event.
				var unarg = new UnboundValueEventArgs(r, c, null);
				this.grid.OnGetUnboundValue(unarg);
				return unarg.Value;
			}
			object? result = pd.GetValue(dataItem);
			// An enum property whose getter returns another type, such as a stored number or
			// string, is parsed by name into the enum type.
			if (result != null && result != DBNull.Value && pd.PropertyType.IsEnum && pd.PropertyType != result.GetType())
			{
				result = Enum.Parse(pd.PropertyType, result.ToString()!, false);
			}
			return result;
		}
		catch (Exception ex)
		{
			this.grid.HandleError(r, c, ex, true);
			return null;
		}
	}

	/// <summary>
	/// Sets the cell value using attached DataSource.
	/// </summary>
	/// <param name="r">Row index.</param>
	/// <param name="c">Column index.</param>
	/// <param name="value">Value to set.</param>
	internal bool SetValue(int r, int c, object? value)
	{
		int index = GetDataRow(r);
		if (index < 0)
			return false;
		object dataItem = currencyManager!.List[index];
		string fieldName = GetFieldName(r, c);
		PropertyDescriptor? pd = this.itemProperties![fieldName];

		// if pd is missing in DataSource, try asking the grid
		if (pd == null)
		{
			try
			{
				var unarg = new UnboundValueEventArgs(r, c, value);
				this.grid.OnSetUnboundValue(unarg);
				return true;
			}
			catch
			{ }
			return false;
		}

		object? convertedValue = Types.Coerce(value, dataItem, pd);
		if (convertedValue != null || value == null)
		{
			// Writes that would not change the value are skipped, which avoids a BeginEdit/EndEdit
			// cycle and change notifications.
			if (object.Equals(pd.GetValue(dataItem), convertedValue))
				return true;
		}
		bool res = false;
		IEditableObject? editable = dataItem as IEditableObject;
		if (editable != null)
			editable.BeginEdit();
		try
		{
			pd.SetValue(dataItem, convertedValue);
			res = true;
		}
		catch { }
		// A null that the property rejects is retried as DBNull, which DataRow-backed properties
		// accept.
		if (!res && convertedValue == null)
		{
			try
			{
				pd.SetValue(dataItem, DBNull.Value);
				res = true;
			}
			catch { }
		}
		if (!res)
		{
			if (convertedValue != null || value == null)
			{
				try
				{
					pd.SetValue(dataItem, convertedValue);
					res = true;
				}
				catch { }
			}
		}
		if (res)
		{
			// When the edit is on the current focused row or the row being edited, EndEdit is held
			// back for DelayedCommit and pendingEdit marks it for EndEdit or UpdateDataIndex.
			bool editing = (index == currencyManager.Position && grid.Focused);
			editing |= (grid.EditTracker.TryingToEdit && grid.EditTracker.Row == r);
			if (editing)
				this.pendingEdit = true;
			// Without DelayedCommit, each accepted write is committed at once.
			if ((grid.EditOptions & EditFlags.DelayedCommit) == 0)	// whether to commit immediately or on focus lost
				editing = false;
			if(editable != null && !editing)
			{
				try
				{
					editable.EndEdit();
				}
				catch(Exception e)
				{
					grid.HandleError(r, c, e, true);
					// On a ConstraintException, the row edit is cancelled so the item does not
					// stay in an invalid pending state.
					HandleEditingException(editable, e);
				}
			}
		}
		return res;
	}

	internal void EndEdit()
	{
		IEditableObject? editable = null;
		try
		{
			if (this.pendingEdit && currencyManager!.Position > -1)
			{
				editable = currencyManager.Current as IEditableObject;
				if (editable != null)
				{
					editable.EndEdit();
				}
				currencyManager.EndCurrentEdit();
				this.pendingEdit = false;
			}
			else
			{
				var tracker = grid.EditTracker;

				if (tracker.IsPagingEnabled()
					&& tracker.PageIndex > -1
					&& tracker.IsPageBeingRemoved
					&& !tracker.TryingToEdit)
				{
					int pos = currencyManager!.Position;
					// When the page is being removed, the position moves back one item from the
					// last item, so it does not point past the shrinking list.
					if (pos > 0 && pos >= currencyManager.Count - 1)
					{
						currencyManager.Position = pos - 1;
					}
				}
			}
		}
		catch (Exception e)
		{
			this.grid.HandleError(this.grid.Row, this.grid.Col, e, true);
			HandleEditingException(editable, e);
		}
	}

	/// <summary>
	/// Removes item from the data source.
	/// </summary>
	/// <param name="r">A valid row index to remove.</param>
	internal void RemoveItem(int r)
	{
		try
		{
			// A pending edit is cancelled before removal, so the removal does not commit an edit
			// on the current item.
			currencyManager!.CancelCurrentEdit();
			// Here r is passed straight to the currency manager and is treated as a list index,
			// not as a grid row.
			currencyManager.RemoveAt(r);
		}
		catch (Exception e)
		{
			this.grid.HandleError(-1, -1, e, true);				
		}
	}

	/// <summary>
	/// Inserts the empty item in the data source.
	/// </summary>
	/// <param name="r">The index of the item.</param>
	internal void InsertItem(int r)
	{
		// Bound rows cannot be inserted in the middle. Only an index at or after the data rows
		// appends through AddNew.
		if (this.DataSourceHelper != null && r < DataCount)	// only for bound rows
			throw new ArgumentException(Strings.Errors.CannotInsertRowsIfBound);
		try
		{
			currencyManager!.AddNew();
		}
		catch (Exception e)
		{
			this.grid.HandleError(-1, -1, e, true);
		}
	}

	/// <summary>
	/// Moves the item in data source.
	/// </summary>
	/// <param name="r">Data source index to move.</param>
	/// <param name="after">Data source index to move before.</param>
	internal void MoveItem(int r, int after)
	{
		if (r == after)
			return;

		// The move is skipped on sorted sources, because the source would re-sort the moved item.
		if (this.DataSourceHelper != null && this.DataSourceHelper.SupportsSorting && this.DataSourceHelper.IsSorted)
			return;	// can't do that on sorted sources

		DataView? dv = currencyManager!.List as DataView;
		if (dv != null)
		{
			// A DataRow cannot be reinserted after removal, so its values are copied into a new
			// row. The row state and original values of the moved row are not kept.
			DataRow item = dv.Table.NewRow();
			item.ItemArray = dv.Table.Rows[r].ItemArray;
			dv.Table.Rows.RemoveAt(r);
			dv.Table.Rows.InsertAt(item, after);
			return;
		}
		object? o = currencyManager.List[r];
		currencyManager.List.RemoveAt(r);
		currencyManager.List.Insert(after, o);
	}


	internal bool SortByCols(SortFlags sortFlags, IEnumerable<int>? cols)
	{
		try
		{
			return DoSortByCols(sortFlags, cols);
		}
		catch (Exception error)
		{
			grid.HandleError(-1, -1, error, true);
			return false;
		}
	}

	/// <summary>
	/// Applies sorting to the columns with the specified indices.
	/// </summary>
	/// <param name="sortFlags">The sorting type to apply.</param>
	/// <param name="cols">Column indices.</param>
	/// <returns><see langword="true"/> if successfull; <see langword="false"/> otherwise.</returns>
	internal bool DoSortByCols(SortFlags sortFlags, IEnumerable<int>? cols)
	{
		List<ListSortDescription> sorting = CreateSortDescription(sortFlags, cols);

		IList<GroupDescription> groupDescriptions = grid.GroupDescriptions;
		// While grouping is active, sorting changes group directions and adds groups instead of
		// sorting the list.
		if (groupDescriptions != null && groupDescriptions.Count > 0)
		{
			UpdateGroupDescriptions(sorting);
			grid.SortGroups();
			return true;
		}

		if (sorting.Count == 0)
		{
			// Not sorted:
			DataSourceHelper!.RemoveSort();	// all sortings removed from columns
			grid.Invalidate();
			return true;
		}

		// Sorted now
		IBindingListView? bindingListView = DataSourceHelper as IBindingListView;
		if (bindingListView != null && bindingListView.SupportsAdvancedSorting)
		{
			bindingListView.ApplySort(new ListSortDescriptionCollection(sorting.ToArray()));
			return true;
		}
		DataView? dataView = DataSourceHelper as DataView;
		// A DataView without advanced sorting gets multiple keys through its Sort string. Names
		// with spaces are put in brackets.
		if (dataView != null && sorting.Count > 1)
		{
			StringBuilder sb = new StringBuilder();
			foreach (ListSortDescription item in sorting)
			{
				string prop = item.PropertyDescriptor!.Name;
				if (prop.IndexOf(" ") > -1)
					prop = "[" + prop + "]";
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(prop);
				if (item.SortDirection == ListSortDirection.Descending)
					sb.Append(" DESC");
			}
			dataView.Sort = sb.ToString();
			return true;
		}
		if (DataSourceHelper == null || !DataSourceHelper.SupportsSorting)
			return false;
		// A single-key ApplySort runs from the last key to the first, so the first column is
		// applied last; earlier keys decide the order only if the list sorts stably.
		for (int i = sorting.Count - 1; i >= 0; i--)
		{
			ListSortDescription item = sorting[i];
			DataSourceHelper.ApplySort(item.PropertyDescriptor!, item.SortDirection);
		}
		return true;
	}

	private void UpdateGroupDescriptions(List<ListSortDescription> sorting)
	{
		IList<GroupDescription> groupDescriptions = grid.GroupDescriptions;
		// In MultiColumn mode, existing property groups are kept and new ones are appended.
		// Otherwise trailing PropertyGroupDescriptions are removed once before the first new group
		// is added.
		bool hasBinding = grid.AllowSorting == AllowSortingEnum.MultiColumn;
		foreach (ListSortDescription item in sorting)
		{
			GroupDescription? group = GetGroup(item.PropertyDescriptor!.Name);
			if (group != null)
			{
				group.SortDirection = item.SortDirection;
				continue;
			}
			if (!hasBinding)
			{
				// No group descriptions sorted so far: need to clear all bindings:
				hasBinding = true;
				while (groupDescriptions.Count > 0 && groupDescriptions[groupDescriptions.Count - 1] is PropertyGroupDescription)
					groupDescriptions.RemoveAt(groupDescriptions.Count - 1);
			}
			PropertyGroupDescription gd = new PropertyGroupDescription(item.PropertyDescriptor.Name, item.SortDirection);
			grid.GroupDescriptions.Add(gd);
		}			 
	}

	private GroupDescription? GetGroup(string property)
	{
		foreach (GroupDescription gd in grid.GroupDescriptions)
		{
			if (gd.PropertyName == property)
				return gd;
		}
		return null;
	}

	private List<ListSortDescription> CreateSortDescription(SortFlags sortFlags, IEnumerable<int>? cols)
	{
		List<ListSortDescription> sortDesc = new List<ListSortDescription>();

		// setup arrays
		if (cols is null || cols.Count() == 0)
			return sortDesc;

		// build sort arrays, check properties available, etc
		foreach (int c in cols)
		{
			Column col = grid.Cols[c];

			// sort only columns that are sortable
			if (col.DataType == typeof(byte[]))
				continue;
			// Columns with no name or no matching property (unbound) are skipped, as are byte
			// arrays, unsortable columns and columns with no direction.
			if (col.Name == null || itemProperties![col.Name] is null)
				continue;
			if (!col.AllowSorting)
				continue;

			// get sorting for column, ascending/descending
			SortFlags cs = (sortFlags == SortFlags.UseColSort) ? col.Sort : sortFlags;
			if ((cs & (SortFlags.Ascending | SortFlags.Descending)) == 0)
				continue; // don't sort

			// append to sort descriptions
			ListSortDirection sortDir = ((cs & SortFlags.Ascending) != 0) ? ListSortDirection.Ascending : ListSortDirection.Descending;
			sortDesc.Add(new ListSortDescription(this.itemProperties![col.Name], sortDir));
		}

		// done
		return sortDesc;
	}

	private void OnDataSourceDisposed(object? sender, EventArgs e)
	{
		// When the source component is disposed, the grid unbinds and refreshes to empty.
		DoDataSource(null, new BindingMemberInfo(string.Empty), true);
	}

	/// <summary>
	/// Handles ListChanged event.
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">List changed event arguments.</param>
	private void ListChanged(object? sender, ListChangedEventArgs e)
	{
		int row;
		bool handled = false;

		var rowsys = grid.Rows;
		int cnt = RowsPerItem;

		switch (e.ListChangedType)
		{
			// item changed
			case ListChangedType.ItemChanged:
				// A negative row (the item not found among grid rows) falls through to a full
				// reset.
				row = GetGridRow(e.NewIndex);	// may return header
				if (row < 0) goto case ListChangedType.Reset;
				
				int col = -1;
				string? name = null;
				if (e.PropertyDescriptor != null)
				{
					name = e.PropertyDescriptor.Name;
					col = grid.Cols.IndexOf(name);
				}

				if(MultiRow.IsActive)
				{
					CellRange r = MultiRow.GetCellRange(row, col);
					grid.ChangeNotifier.OnGridChanged(GridChangedTypeEnum.RepaintRange, r);
				}
				else grid.ChangeNotifier.OnGridChanged(GridChangedTypeEnum.RepaintRange, row, col);

				handled = true;
				break;

			// item added
			case ListChangedType.ItemAdded:
				// itemCount already matches when the row was added elsewhere, for example by
				// RefreshData, so the event is ignored.
				if (currencyManager!.Count == itemCount) return; // already handled
				row = GetGridRow(e.NewIndex);
				if (row < 0)
				{
					// An item not found is appended at the end, or before the last row when paging
					// keeps an extra row there.
					row = rowsys.Count;
					if(grid.EditTracker.IsPagingEnabled())
					{
						row -= 1;
					}
				}
				rowsys.Insert(row, false);
				for (int i = 1; i < cnt; i++)
					rowsys.Insert(row + i, false);
				if (e.OldIndex == -1 && e.NewIndex == 0)
				{
					UpdateCurrentRow(false);
				}
				itemCount = currencyManager.Count;
				// If the inserted row does not carry the new index, rows are out of step (for
				// example an add raised after a reset), so the grid resets.
				if (row < rowsys.Count && rowsys[row] != null && rowsys[row].DataIndex != e.NewIndex)
					goto case ListChangedType.Reset; // in cases when ItemAdded is fired after ListChanged(ChangeType.Reset)
				handled = true;
				break;

			// item deleted
			case ListChangedType.ItemDeleted:
				// GetGridRow should return the row where the item was. If item was current, in return value is -1
				row = GetGridRow(e.NewIndex);
				if (row < 0)
					goto case ListChangedType.Reset;

				// check if the grid is inconsistent
				int m = 0;
				// This counts data items, not rows. A detail row attached to an item is skipped so
				// it is not counted as an item.
				for (int i = rowsys.Fixed; i < rowsys.Count; i++)
				{
					if (rowsys[i].DataIndex > -1)
					{
						m++;
						if (rowsys[i] is RowWithDetails { DetailRow: not null }) i++;
					}
				}
				int cnt2 = DataCount;
				// Counts already agree, so the grid holds no stale row and nothing is removed.
				if (cnt2 == m)
					return; // error
				
				// it's possible to remove just one row from range at a time: if it's not what happened,
				// just reset the control:
				if (cnt2 != m - 1)
					goto case ListChangedType.Reset;
				
				rowsys.Remove(row, false);
				for (int i = 1; i < cnt; i++)
					rowsys.Remove(row, false);
				this.itemCount = this.currencyManager!.Count;				
				PositionChangedHandler(this, null);
				handled = true;
				break;
			// item moved
			case ListChangedType.ItemMoved:
				int newRow = GetGridRow(e.NewIndex);
				int oldRow = GetGridRow(e.OldIndex);
				if (newRow < 0 || oldRow < 0)
				{
					// When the old item is not shown and there is no current position, the manager
					// is refreshed before the reset so the position is set again.
					if (oldRow < 0 && currencyManager!.Position < 0)
					{
						currencyManager.Refresh();
					}
					goto case ListChangedType.Reset;
				}
				int currentRow = grid.Row;
				rowsys.Move(oldRow, newRow, false);
				PositionChangedHandler(this, null);

				// restore current position
				if (currentRow == newRow && grid.Row != currentRow)
					grid.Row = currentRow;
				handled = true;
				break;
			// whole list
			case ListChangedType.Reset:
				this.pendingEdit = false;

				grid.OnResetComing();

				try
				{
					grid.BeginUpdate();

					int eds = grid.EditTracker.IsPagingEnabled() ? 1 : 0;
					// The state before the reset is taken here, so columns are auto-sized only
					// when the grid goes from empty to holding data.
					bool reset = rowsys.Count > rowsys.Fixed + eds;

					// remove all rows
					int rows = rowsys.Fixed + this.currencyManager!.Count * cnt;
					// Rows are rebuilt only when the count differs or temporary fixed rows exist,
					// which keeps row state on a reset that does not change size.
					if (rowsys.Count != rows + eds || rowsys.FixedTemp > -1)
					{
						int frozen = rowsys.Frozen;
						rowsys.SetCount(rowsys.Fixed, false, true);
						rowsys.SetCount(rows, false, true);
						rowsys.SetFrozen(frozen, false);
					}
					this.itemCount = this.currencyManager.Count;

					// setup current
					PositionChangedHandler(this, null);

					// repaint current
					if (grid.Row >= 0 && grid.SelectionMode == SelectionModeEnum.ListBox)
						rowsys[grid.Row].SetState(RowState.Selected, true);

					bool reset2 = rowsys.Count > rowsys.Fixed;
					if (!reset && reset2 && grid.AutoResize)
					{
						grid.AutoSizeCols();
					}

					// Active column filters are applied again to the new rows.
					if(grid.AllowFiltering)
                    {
						bool filtered = false;
						foreach(Column c in grid.Cols)
                        {
							var f = c.Filter;
							if (f != null && f.IsActive)
                            {
								filtered = true;
								break;
                            }
                        }
						if (filtered)
							grid.ApplyFilters();
                    }
				}
				finally
				{
					grid.EndUpdate();
				}

				handled = true;
				break;

			// properties collection changed
			case ListChangedType.PropertyDescriptorAdded:
				itemProperties = currencyManager!.GetItemProperties();
				if (grid != null && !grid.AutoGenerateColumns)
				{ // fill empty columns
					FillColumn(e.PropertyDescriptor);
					handled = true;
				}
				else
				{ // generate new column
					// In auto-generate mode the new property is taken to be the last in the
					// collection and is appended as a column.
					AddProperty(this.itemProperties[this.itemProperties.Count - 1]);
					handled = true;
				}
				break;
			case ListChangedType.PropertyDescriptorDeleted:
				PropertyDescriptorCollection props = currencyManager!.GetItemProperties();
				if (grid != null && !grid.AutoGenerateColumns)
				{
					itemProperties = props;
					FillColumn(e.PropertyDescriptor);
					handled = true;
				}
				else
				{
					// remove the last column existing in this.itemProperties, but deleted in new props
					int i = 0;
					// The first index where the old and new collections differ marks the deleted
					// property. A deletion at the end leaves i equal to props.Count, and nothing
					// is removed.
					for (; i < props.Count; i++)
					{
						if (!this.itemProperties![i].Equals(props[i]))
							break;
					}
					if (i < props.Count)
					{
						Column? column = grid!.Cols[this.itemProperties![i].Name];
						if (column != null)
						{
							grid.Cols.Remove(column.Index);
							this.itemProperties = props;
							handled = true;
						}
					}
				}
				break;
		}

		// cleanup (needed at least for IBindingList)
		this.itemCount = this.currencyManager!.Count;
		UpdateSortMode();

		// call DataRefresh if needed
		if (!handled)
		{
			// Unhandled cases rebuild properties, rows and columns through a full refresh.
			RefreshDataSource(grid, true);
		}
		else
		{
			grid.OnDataRefresh(e);
		}
	}

	private void	FillColumn(PropertyDescriptor? pd)
	{
		if (pd == null)
			return;

		int cols = grid.Cols.IndexOf(pd.Name);
		if (cols >=0)
		{
			grid.ChangeNotifier.OnGridChanged(GridChangedTypeEnum.RepaintRange, 0, cols, grid.Rows.Count - 1, cols);
		}
	}

	/// <summary>
	/// Handles item changes.
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">ItemChangedEventArgs</param>
	private void CurrentItemChangedHandler(object? sender, ItemChangedEventArgs e)
	{
		// A negative index means the manager's list or schema itself changed. Subscription moves
		// to the new list and the grid resets.
		if (e.Index < 0) // means PropertyDescriptor changed too
		{
			if (this.DataSourceHelper == this.currencyManager!.List) // no new list here
				return;
			if (this.DataSourceHelper != null && this.DataSourceHelper.SupportsChangeNotification)
				this.DataSourceHelper.ListChanged -= new ListChangedEventHandler(ListChanged);
			this.DataSourceHelper = this.currencyManager.List as IBindingList;
			if (this.DataSourceHelper != null && this.DataSourceHelper.SupportsChangeNotification)
				this.DataSourceHelper.ListChanged += new ListChangedEventHandler(ListChanged);
			ListChangedEventArgs ex = new ListChangedEventArgs(ListChangedType.Reset, -1, -1);
			ListChanged(this, ex);
		}
		else if (this.DataSourceHelper == null || !this.DataSourceHelper.SupportsChangeNotification)
		{
			ListChangedEventArgs ex = new ListChangedEventArgs(ListChangedType.ItemChanged, e.Index, e.Index);
			ListChanged(this, ex);
		}
	}


	/// <summary>
	/// Handles PositionChanged event.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">Event arguments.</param>
	private void PositionChangedHandler(object? sender, EventArgs? e)
	{
		if (grid.UpdateLock.IsLocked)
			return;
		// During an add or delete the counts differ, and the position is left alone until the rows
		// catch up.
		if (this.currencyManager!.Count != this.itemCount)
			return;

		// set current grid row
		UpdateCurrentRow(true);
	}

	/// <summary>
	/// Sets current grid row according to the row in the data source.
	/// </summary>
	/// <param name="selectAllCols">True to ensure the entire row being selected.</param>
	private void UpdateCurrentRow(bool selectAllCols = true)
	{
		// can't set current?
		int srcPos = currencyManager!.Position;
		if (srcPos < 0)
		{
			// No current item clears the grid's current row.
			grid.Row = -1;
			return;
		}

		// find row
		int row = GetGridRow(srcPos);
		if (row >= 0)
		{
			// set current cell if not set
			if (grid.Row != row)
			{
				// The full-row selection is applied only when the row actually changes; otherwise
				// only the selection end is pulled back to the row.
				grid.Select(row, grid.Col, selectAllCols);
			}
			else if (grid.RowSel != row)
			{
				grid.Select(row, grid.Col, false);
			}
		}
	}

	/// <summary>
	/// Moves the data list position to the row specified.
	/// </summary>
	internal void UpdateDataIndex()
	{
		int newPos = currencyManager!.Position;
		// A grid row without data (header, group or new row) maps to -1 and does not move the
		// currency position, though a pending edit is still committed.
		int dataPos = GetDataRow(grid.Row);

		if (newPos != dataPos)
		{
			IEditableObject? editable = null;
			try
			{
				if (this.pendingEdit && currencyManager.Position > -1)
				{
					editable = currencyManager.Current as IEditableObject;
					if (editable != null)
					{
						editable.EndEdit();
					}
					currencyManager.EndCurrentEdit();
					this.pendingEdit = false;
				}
				if (dataPos >= 0)
				{
					currencyManager.Position = dataPos;
				}
			}
			catch (Exception ex)
			{
				// After a failed commit or move, the grid row is synced back to the manager's
				// position before the error is reported.
				PositionChangedHandler(this, null);
				grid.OnResetComing();
				grid.HandleError(grid.Row, grid.Col, ex, true);
				HandleEditingException(editable, ex);
			}
		}
	}

	private void HandleEditingException(IEditableObject? editable, Exception e)
	{
		if (e is ConstraintException && editable != null)
		{
			editable.CancelEdit();
			this.pendingEdit = false;
		}
	}
	#endregion

	#region ** Source/Row translation

	/// <summary>
	/// Returns the "Grid.row" index from underlying-list index.
	/// </summary>
	/// <param name="r">Index of the row in the BindingList.</param>
	/// <returns>Grid.Row index or -1 if the Data Source 'r' row is not displayed.</returns>
	internal int GetGridRow(int r)
	{
		if (r < 0)
			return -1;

		var rowsys = grid.Rows;
		rowsys.Update();
		// Items cannot start before their offset, so the search begins there; with 3 rows per
		// item, item 4 starts at Fixed + 12.
		int start = GetRowOffset(r);
		start += rowsys.Fixed;

		for (int i = start; i < rowsys.Count; i++)
		{
			if (rowsys[i].dataIndex == r)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Gets the underlying-list index from the row index of grid.Row.
	/// </summary>
	/// <param name="r">Grid row index.</param>
	/// <returns>Data source index.</returns>
	/// <remarks>The function can return incorrect values if BindingEditable = false.</remarks>
	internal int GetDataRow(int r)
	{
		if (r < 0) return -1;
		int dataIndex = -1;
		if (grid != null && grid.Rows != null)
		{
            Row row = grid.Rows[r];
			if (row != null)
			{
				dataIndex = row.DataIndex;
			}
		}
		// A stale index beyond the current count reads as no data.
		if (currencyManager != null && dataIndex >= currencyManager.Count)
			return -1;
		return dataIndex;
	}

	/// <summary>
	/// Converts property name to the column index. Returns -1 if fails.
	/// </summary>
	/// <param name="name">Name of the bound column.</param>
	/// <returns>Column index of the binding property.</returns>
	internal int GetColFromName(string? name)
	{
		// find property descriptor
		if (name == null)
			return -1;
		PropertyDescriptor? pd = this.itemProperties![name];
		if (pd == null)
			return -1;
		return this.itemProperties.IndexOf(pd);
	}

	internal void AcceptData()
	{
		throw new NotSupportedException(Strings.Errors.ActionNotSupportedIfBound);
	}
	#endregion

	#region ** public methods

	/// <summary>
	/// Returns the index of the first item displayed in the control
	/// (for data-bound controls, only).
	/// </summary>
	/// <returns>Item index of the first visible row.</returns>
	public int GetFirstVisibleRow()
	{
		return GetDataRow(grid.TopRow);
	}

	/// <summary>
	/// Returns the number of displayed rows (for data-bound controls, only).
	/// </summary>
	/// <returns>Number of data items displayed in the control</returns>
	public int GetVisibleRowCount()
	{
		return GetDataRow(grid.BottomRow) - GetDataRow(grid.TopRow);
	}

	/// <summary>
	/// Positions the display window on the specified row (for data-bound
	/// controls, only).
	/// </summary>
	/// <param name="firstVisibleRow">The item index of the new first visible row.</param>
	/// <param name="rowCount">The number of rows previously displayed in the control.</param>
	public void ScrollToRow(int firstVisibleRow, int rowCount)
	{
		int rows = this.currencyManager!.List.Count;
		if(rowCount != rows && rowCount > 0)
		{
			// sets first visible row to be visible and rows to fit the window
			firstVisibleRow = (int)((long)firstVisibleRow * rows / rowCount);
		}
		// The value is clamped to Count, not Count - 1, so GetGridRow gives -1 for it.
		if(firstVisibleRow >= rows)
			firstVisibleRow = rows;
		grid.TopRow = GetGridRow(firstVisibleRow);
		if(GetDataRow(grid.TopRow) != this.currencyManager.Position) // moves the cursor if off the top row
            currencyManager.Position = GetDataRow(grid.TopRow);
	}
	#endregion

	#region ** multi-row layout

	private MultiRowSettings MultiRow
	{
		get { return grid.MultiRowSettings; }
	}

	/// <summary>
	/// Gets the first grid row (after the fixed rows) where the item may start.
	/// </summary>
	private int GetRowOffset(int dataIndex)
	{
		if (MultiRow.IsActive)
			return dataIndex * MultiRow.RowsPerItem;
		return dataIndex;
	}

	/// <summary>
	/// Gets the number of grid rows used by one data item.
	/// </summary>
	private int RowsPerItem
	{
		get
		{
			if (!MultiRow.IsActive)
				return 1;
			return MultiRow.RowsPerItem;
		}
	}

	/// <summary>
	/// Gets the number of grid rows used by all data items.
	/// </summary>
	private int DataCount
	{
		get
		{
			// DataCount checks Enabled while RowsPerItem and GetRowOffset check IsActive, so with
			// Enabled but not active the row totals use the multiplier and the lookups do not.
			if (!MultiRow.Enabled)
				return currencyManager!.Count;
			return currencyManager!.Count * MultiRow.RowsPerItem;
		}
	}

	/// <summary>
	/// Gets the name of the bound field shown in the specified cell.
	/// </summary>
	private string GetFieldName(int r, int c)
	{
		if (MultiRow.IsActive)
			return MultiRow.GetFieldNameByPos(r, c);
		return grid.ChangeNotifier.Columns[c].Name;
	}
	#endregion
}
