/*
 * Declares late-bound views of the development environment's automation objects, so design-time
 * code can reach projects, project items, item creation, build status, text documents and windows
 * through IDispatch. The host routes each call by its DispId, not by the member name. Each Guid
 * and DispId must therefore match the host's published identifiers exactly. The return types chain
 * together: ItemOperations.AddNewItem yields an IProjectItem, whose ContainingProject and Document
 * lead on to the project and its document. TextDocument.StartPoint yields a TextPoint, which can
 * create an EditPoint. The enums carry the integer values the host reports or accepts.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("866311E6-C887-4143-9833-645F5B93F6F1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProject {
        /// <summary>
        /// DispId 0 is the dispatch default-value identifier, so Name is also what a late-bound
        /// call on the object itself reads.
        /// </summary>
        [DispId(0)]
        string Name {
            // The getter marshals the name as a null-terminated wide-character string rather than
            // a BSTR, so the host must return that form.
            [return: MarshalAs(UnmanagedType.LPWStr)]
            get;
            set;
        }
        string FullName {
            [return: MarshalAs(UnmanagedType.LPWStr)]
            get;
        }
        /// <summary>
        /// Object is returned as a bare IDispatch, so callers must cast it to a concrete interface
        /// or invoke it late-bound.
        /// </summary>
        [DispId(205)]
        object Object {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0B48100A-473E-433C-AB8F-66B9739AB620")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProjectItem {
        [DispId(121)]
        IProject ContainingProject {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(200)]
        DTE DTE {
            get;
        }
        /// <summary>
        /// Remove and Delete are distinct dispatch members, 206 and 122, so each DispId must stay
        /// paired with its own name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        void Remove();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        void Save([Optional] [MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(119)]
        Document Document {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D5DBE57B-C074-4E95-B015-ABEEAA391693")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ItemOperations {
        /// <summary>
        /// Returns the newly created item as an interface pointer, so its project or document can
        /// be reached straight away.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectItem AddNewItem(string Item, string Name);
    }

    [ComImport]
    [Guid("A3C1C40C-9218-4D4C-9DAA-075F64F6922C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface SolutionBuild {
        [DispId(6)]
        int LastBuildInfo {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        /// <summary>
        /// BuildState reports progress as a vsBuildState. Comparing it with vsBuildStateDone tells
        /// whether a build has finished.
        /// </summary>
        [DispId(5)]
        vsBuildState BuildState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("CB218890-1382-472B-9118-782700C88115")]
    public interface TextDocument {
        [DispId(132)]
        TextPoint StartPoint {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("7F59E94E-4939-40D2-9F7F-B7651C25905D")]
    public interface TextPoint {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        EditPoint CreateEditPoint();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0BEAB46B-4C07-4F94-A8D7-1626020E4E53")]
    [DefaultMember("Caption")]
    public interface Window {
        [DispId(123)]
        object Object {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// The host fixes these values: NotStarted 1, InProgress 2, Done 3. No member is 0, so a
    /// default-initialized vsBuildState holds an unnamed value.
    /// </summary>
    [Guid("16386F0E-4AD2-41B8-8D6F-7FF230AE1D17")]
    public enum vsBuildState : int {
        vsBuildStateDone = 3,
        vsBuildStateInProgress = 2,
        vsBuildStateNotStarted = 1,
    }

    /// <summary>
    /// Source is 0 and Design is 1. The integer is what crosses to the host, so swapping the values
    /// would swap the tabs.
    /// </summary>
    [Guid("44160DF5-E305-4D85-B7FE-6B5A1B81B9B0")]
    public enum vsHTMLTabs : int {
        vsHTMLTabsDesign = 1,
        vsHTMLTabsSource = 0,
    }

    /// <summary>
    /// Only the integers reach the host, so each member must keep its value: Select 1, Toggle 2,
    /// Extend 3, SetCaret 4.
    /// </summary>
    [Guid("28362492-B1E3-4998-94C6-0A2CDB5484ED")]
    public enum vsUISelectionType : int {
        vsUISelectionTypeExtend = 3,
        vsUISelectionTypeSelect = 1,
        vsUISelectionTypeSetCaret = 4,
        vsUISelectionTypeToggle = 2,
    }
}
