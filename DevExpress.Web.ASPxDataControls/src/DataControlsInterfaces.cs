/*
 * Contracts connect navigator controls to the controls they move through. Other interfaces are
 * callbacks for look-and-feel, options, paths, serial properties, row comparison, design-time data
 * sources and callbacks. An INavigatable registers each INavigator through AddNavigator and
 * removes it through RemoveNavigator. INavigator only receives argument-less notices, so a
 * navigator has to read the new state back from the INavigatable.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Collections;
	using System.Web.UI;

	/// <summary>
	/// No method here takes arguments or returns a value. Each one only says which piece of the
	/// navigated control's state has changed.
	/// </summary>
	public interface INavigator {
		void StatusTextChanged();
		void FocusedChanged();
		void RecordCountChanged();
		void ClientSideModeChanged();
		void DataModeChanged();
		void FirstVisibleIndexChanged();
		void PageSizeChanged();
		void RowCountChanged();
		void VisibleRowCountChanged();
		void SearchStateChanged();
	}
	/// <summary>
	/// The read-only properties describe the current state and permissions. The void methods are
	/// the commands a navigator issues, such as moving, editing, posting, cancelling and searching.
	/// </summary>
	public interface INavigatable {
		bool IsBound { get; }
		bool ReadOnly { get; }
		bool ClientSideMode { get; }
		DataMode DataMode { get; }
		string StatusText { get; }
		bool AllowEdit { get; }
		bool AllowInsert { get; }
		bool AllowAppend { get; }
		bool AllowDelete { get; }
		bool PostBackOnEnteringEditMode { get; }
		bool PostBackOnPostingDataChanges { get; }
		int RecordCount { get; }
		int FirstVisibleIndex { get; }
		int LastVisibleIndex { get; }
		void AddNavigator(INavigator navigator);
		void RemoveNavigator(INavigator navigator);
		string GetName();
		void MoveFirst();
		void MovePrev();
		void MoveNext();
		void MoveLast();
		void NewRow(bool append);
		void StartEdit();
		void DeleteRow();
		void Refresh();
		void PostChanges();
		void CancelEdit();
		/// <summary>
		/// columnIndex chooses the column to search and searchString is the text to look for.
		/// </summary>
		void SearchRow(int columnIndex, string searchString);
		bool CanIncrementalSearch();
		int[] GetSearchColumnIndexes();
		string[] GetSearchColumnCaptions();
		int GetCurrentSearchColumnIndex();
		string GetCurrentSearchString();
	}
	/// <summary>
	/// Paging members live in their own interface, not in INavigatable. A navigator that needs page
	/// size, page index or page counts must get them through this interface.
	/// </summary>
	public interface INavigatableEx {
		int PageSize { get; set; }
		int CurrentPageIndex { get; set; }
		int PageCount { get; }
		int PageIndexButtonCount { get; }
		int RowCount { get; }
		int VisibleRowCount { get; }
		void MovePrevPage();
		void MoveNextPage();
	}
	/// <summary>
	/// Besides giving its LookAndFeel and controller, the owner supplies default flags for pressed,
	/// hot-track and native rendering. It is also told when either object changes.
	/// </summary>
	public interface ILookAndFeelOwner {
		LookAndFeel GetLookAndFeel();
		ASPxLookAndFeelController GetLookAndFeelController();
		bool GetDefaultUsePressedStyle();
		bool GetDefaultUseHotTrackStyle();
		bool GetDefaultNative();
		bool SupportNativeRender();
		/// <summary>
		/// Takes the control-level style, a target style and the style kind the target is for.
		/// </summary>
		void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind);
		void OnLookAndFeelChanged();
		void OnLookAndFeelControllerChanged();
	}
	public interface ILookAndFeelStyleOwner {
		void OnLookAndFeelStyleChanged();
	}
	public interface ILookAndFeelStyleFiltersOwner {
		void OnLookAndFeelStyleFilterChanged();
	}
	public interface IPathsOwner {
		void OnPathsChanged();
	}
	public interface IClientSideEventsOwner {
		string GetUniqueId();
	}
	public interface IOptionsOwner {
		/// <summary>
		/// optionName says which option of the Options object changed.
		/// </summary>
		void OptionsChanged(Options options, string optionName);
	}
	public interface ISerialPropertiesOwner {
		void SerialPropertiesChanged(SerialPropertyHolder serialProperties);
	}
	public interface IDataControllerRowComparer {
		bool CanCompareRows();
		void DoCompareRows(CompareRowsEventArgs args);
		/// <summary>
		/// fieldName names the field that value belongs to.
		/// </summary>
		object GetCompareValue(object value, string fieldName);
	}
	public interface IDesignDataSourceOwner {
		void SetDataSource(string dataSource);
		object GetSelectedDataSource();
	}
	/// <summary>
	/// Besides the callback ID and an enabled flag, a listener takes part in collecting listeners,
	/// adding client scripts, handling postback arguments, pre-rendering and rendering.
	/// </summary>
	public interface ICallBackListener {
		string CallBackID { get; }
		bool CallBacksEnabled { get; }
		void AddCallBackListeners(ArrayList listeners);
		void AddCreateClientScript(HashAttributeCollection scripts);
		void ProcessPostBack(string args);
		void PreRender();
		void Render(HtmlTextWriter writer);
	}
}
