// Stands in for Visual Studio's Web Forms designer host: the design surface of an .aspx page on which the web controls
// of ASPxDataControls and ASPxGrid are dropped. One Container is the page: every control is sited in it (a Site with a
// name), and each site answers GetService with the services that the controls' design-time code asks for:
//   IDesignerHost            Container, RootComponent (a Page), Loading, GetDesigner, GetType, transactions
//   IComponentChangeService  the Component* events, raised by OnComponentChanging/OnComponentChanged (frames, property sets)
//   ISelectionService        the selected control (ASPxTypeEditor edits its PrimarySelection)
//   IWindowsFormsEditorService  ShowDialog(form) = form.ShowDialog(); DropDownControl shows the control in a small modal form
//   ITypeResolutionService   types and assemblies of the AppDomain (and Assembly.Load)
//   IReferenceService        components of the page by name
//   IWebFormsDocumentService, IWebFormsBuilderUIService  the page's URL, and BuildUrl (an open-file dialog giving a URL
//                            relative to the page), which ImageUrlEditor uses
//   IWebFormReferenceManager the page's Register directives: a tag prefix (cc1, cc2 ...) per namespace of its controls
//   IProjectItem             the page's item in its project (Design/IProjectItem.cs); the project's Object lists the
//                            References (each with its Path) that the Auto Format frames copy for their preview
//
// Designers. VS creates each control's designer (its [Designer] attribute) when the control is dropped. On Mono the web
// designer base classes (System.Web.UI.Design.HtmlControlDesigner/ControlDesigner/TemplatedControlDesigner) throw
// NotImplementedException in their constructor and in Initialize, so no product designer can be created normally. This
// host makes each one the plainest way the code allows, in GetDesigner: FormatterServices.GetUninitializedObject of the
// designer type, then the designer's own constructor is run on that object (the product's field initialisers run before
// Mono's base constructor throws), then the designer's Initialize(component) (the product's overrides keep the component
// in their own fields, e.g. baseControl, before calling the base, which throws), and the component is put in the field of
// System.ComponentModel.Design.ComponentDesigner that holds it, so Component answers. Its finalizer is suppressed (Mono's
// Dispose would throw on the finalizer thread). The designer's verbs, IGetDesignerFrames items and ISupport*Frame
// interfaces are then the product's own code. On .NET the same steps simply construct and initialise the designer.
// The page itself (the root) has no designer here: VS's root designer (WebFormsRootDesigner) is not stood in.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Web.ASPxDataControls.Design;

namespace DesignHost
{
	public class Host : ServiceContainer, IDesignerHost, IComponentChangeService, ISelectionService, IWindowsFormsEditorService,
		ITypeResolutionService, IReferenceService, IWebFormsDocumentService, IWebFormsBuilderUIService, IWebFormReferenceManager
	{
		readonly PageContainer container;
		readonly Hashtable designers = new Hashtable();
		ArrayList selection = new ArrayList();
		Form dropDown;
		public readonly string DocumentUrl;
		public int ChangeCount;
		public event Action<string> Log = delegate { };

		public Host(string documentPath)
		{
			DocumentUrl = new Uri(Path.GetFullPath(documentPath)).AbsoluteUri;
			container = new PageContainer(this);
			foreach (Type t in new[] { typeof(IDesignerHost), typeof(IComponentChangeService), typeof(ISelectionService), typeof(IWindowsFormsEditorService),
				typeof(ITypeResolutionService), typeof(IReferenceService), typeof(IWebFormsDocumentService), typeof(IWebFormsBuilderUIService),
				typeof(IWebFormReferenceManager) })
				AddService(t, this);
			AddService(typeof(DevExpress.Web.ASPxDataControls.Design.IProjectItem), new WebProject(Path.GetDirectoryName(Path.GetFullPath(documentPath))));
			RootComponent = new System.Web.UI.Page();
			Add(RootComponent, Path.GetFileNameWithoutExtension(documentPath));
		}

		public void Add(IComponent component, string name)
		{
			ComponentAdding(this, new ComponentEventArgs(component));
			container.Add(component, name);
			ComponentAdded(this, new ComponentEventArgs(component));
		}

		class PageContainer : Container
		{
			readonly Host host;
			public PageContainer(Host host) { this.host = host; }
			protected override object GetService(Type service) { return base.GetService(service) ?? host.GetService(service); }
		}

		// IDesignerHost
		public IContainer Container { get { return container; } }
		public IComponent RootComponent { get; private set; }
		public bool Loading { get { return false; } }
		public bool InTransaction { get { return transactions > 0; } }
		public string TransactionDescription { get { return ""; } }
		public string RootComponentClassName { get { return RootComponent.GetType().FullName; } }
		public event EventHandler Activated = delegate { }, Deactivated = delegate { }, LoadComplete = delegate { }, TransactionOpened = delegate { }, TransactionOpening = delegate { };
		public event DesignerTransactionCloseEventHandler TransactionClosed = delegate { }, TransactionClosing = delegate { };
		int transactions;
		public void Activate() { Activated(this, EventArgs.Empty); }
		public IComponent CreateComponent(Type componentClass) { return CreateComponent(componentClass, null); }
		public IComponent CreateComponent(Type componentClass, string name)
		{
			var c = (IComponent)Activator.CreateInstance(componentClass);
			Add(c, name ?? componentClass.Name + (container.Components.Count + 1));
			return c;
		}
		public void DestroyComponent(IComponent component)
		{
			ComponentRemoving(this, new ComponentEventArgs(component));
			container.Remove(component);
			designers.Remove(component);
			ComponentRemoved(this, new ComponentEventArgs(component));
			component.Dispose();
		}
		public DesignerTransaction CreateTransaction() { return CreateTransaction(""); }
		public DesignerTransaction CreateTransaction(string description) { return new Transaction(this, description); }
		class Transaction : DesignerTransaction
		{
			readonly Host host;
			public Transaction(Host host, string description) : base(description) { this.host = host; host.transactions++; host.TransactionOpened(host, EventArgs.Empty); }
			protected override void OnCommit() { Close(true); }
			protected override void OnCancel() { Close(false); }
			void Close(bool commit) { host.transactions--; host.TransactionClosing(host, new DesignerTransactionCloseEventArgs(commit, host.transactions == 0)); host.TransactionClosed(host, new DesignerTransactionCloseEventArgs(commit, host.transactions == 0)); }
		}

		public IDesigner GetDesigner(IComponent component)
		{
			if (component == null || component == RootComponent || component.Site == null || component.Site.Container != container)
				return null;
			if (!designers.Contains(component))
				designers[component] = CreateDesigner(component);
			return (IDesigner)designers[component];
		}

		IDesigner CreateDesigner(IComponent component)
		{
			Type type = null;
			foreach (Attribute a in TypeDescriptor.GetAttributes(component.GetType()))
				if (a is DesignerAttribute d && d.DesignerBaseTypeName.Split(',')[0] == typeof(IDesigner).FullName)
					type = Type.GetType(d.DesignerTypeName);
			if (type == null)
				return null;
			var designer = (IDesigner)FormatterServices.GetUninitializedObject(type);
			GC.SuppressFinalize(designer);
			FieldInfo componentField = typeof(ComponentDesigner).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => f.FieldType == typeof(IComponent));
			if (designer is ComponentDesigner && componentField != null)
				componentField.SetValue(designer, component);
			try
			{
				type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(designer, null);
			}
			catch (TargetInvocationException e) when (e.InnerException is NotImplementedException)
			{
				Log("[host] " + type.Name + ": the base constructor is not implemented in this runtime; the product's field initialisers ran");
			}
			try
			{
				designer.Initialize(component);
			}
			catch (NotImplementedException)
			{
				Log("[host] " + type.Name + ".Initialize: the base Initialize is not implemented in this runtime; the product's part ran");
			}
			if (designer is ComponentDesigner && componentField != null)
				componentField.SetValue(designer, component);
			return designer;
		}

		public Type GetType(string typeName) { return ((ITypeResolutionService)this).GetType(typeName, false, false); }

		// IComponentChangeService
		public event ComponentEventHandler ComponentAdded = delegate { }, ComponentAdding = delegate { }, ComponentRemoved = delegate { }, ComponentRemoving = delegate { };
		public event ComponentChangedEventHandler ComponentChanged = delegate { };
		public event ComponentChangingEventHandler ComponentChanging = delegate { };
		public event ComponentRenameEventHandler ComponentRename = delegate { };
		public void OnComponentChanging(object component, MemberDescriptor member) { ComponentChanging(this, new ComponentChangingEventArgs(component, member)); }
		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			ChangeCount++;
			Log("[host] changed: " + Name(component) + (member != null ? "." + member.Name : "") + (member != null ? " = " + newValue : ""));
			ComponentChanged(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
		}
		static string Name(object component) { var c = component as IComponent; return c != null && c.Site != null ? c.Site.Name : Convert.ToString(component); }

		// ISelectionService
		public event EventHandler SelectionChanged = delegate { }, SelectionChanging = delegate { };
		public object PrimarySelection { get { return selection.Count > 0 ? selection[0] : null; } }
		public int SelectionCount { get { return selection.Count; } }
		public bool GetComponentSelected(object component) { return selection.Contains(component); }
		public ICollection GetSelectedComponents() { return selection.ToArray(); }
		public void SetSelectedComponents(ICollection components) { SetSelectedComponents(components, SelectionTypes.Replace); }
		public void SetSelectedComponents(ICollection components, SelectionTypes selectionType)
		{
			SelectionChanging(this, EventArgs.Empty);
			selection = new ArrayList(components ?? new object[0]);
			SelectionChanged(this, EventArgs.Empty);
		}

		// IWindowsFormsEditorService
		public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
		public void DropDownControl(Control control)
		{
			dropDown = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = Cursor.Position, ClientSize = control.Size, ShowInTaskbar = false };
			dropDown.Deactivate += delegate { CloseDropDown(); };
			control.Dock = DockStyle.Fill;
			dropDown.Controls.Add(control);
			dropDown.ShowDialog();
			dropDown.Controls.Remove(control);
			dropDown.Dispose();
			dropDown = null;
		}
		public void CloseDropDown() { if (dropDown != null) dropDown.Close(); }

		// ITypeResolutionService
		Assembly ITypeResolutionService.GetAssembly(AssemblyName name) { return ((ITypeResolutionService)this).GetAssembly(name, false); }
		Assembly ITypeResolutionService.GetAssembly(AssemblyName name, bool throwOnError)
		{
			Assembly a = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => AssemblyName.ReferenceMatchesDefinition(name, x.GetName()));
			try { return a ?? Assembly.Load(name); }
			catch when (!throwOnError) { return null; }
		}
		string ITypeResolutionService.GetPathOfAssembly(AssemblyName name) { var a = ((ITypeResolutionService)this).GetAssembly(name, false); return a == null ? null : a.Location; }
		Type ITypeResolutionService.GetType(string name) { return ((ITypeResolutionService)this).GetType(name, false, false); }
		Type ITypeResolutionService.GetType(string name, bool throwOnError) { return ((ITypeResolutionService)this).GetType(name, throwOnError, false); }
		Type ITypeResolutionService.GetType(string name, bool throwOnError, bool ignoreCase)
		{
			Type t = Type.GetType(name, false, ignoreCase);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				t = t ?? a.GetType(name, false, ignoreCase);
			if (t == null && throwOnError)
				throw new TypeLoadException(name);
			return t;
		}
		void ITypeResolutionService.ReferenceAssembly(AssemblyName name) { ((ITypeResolutionService)this).GetAssembly(name, true); }

		// IReferenceService
		public IComponent GetComponent(object reference) { return reference as IComponent != null && ((IComponent)reference).Site != null ? (IComponent)reference : null; }
		public string GetName(object reference) { var c = GetComponent(reference); return c == null ? null : c.Site.Name; }
		public object GetReference(string name) { return container.Components[name]; }
		public object[] GetReferences() { return container.Components.Cast<object>().ToArray(); }
		public object[] GetReferences(Type baseType) { return GetReferences().Where(baseType.IsInstanceOfType).ToArray(); }

		// IWebFormsDocumentService
		string IWebFormsDocumentService.DocumentUrl { get { return DocumentUrl; } }
		bool IWebFormsDocumentService.IsLoading { get { return false; } }
		event EventHandler IWebFormsDocumentService.LoadComplete { add { } remove { } }
		object IWebFormsDocumentService.CreateDiscardableUndoUnit() { return new object(); }
		void IWebFormsDocumentService.DiscardUndoUnit(object discardableUndoUnit) { }
		void IWebFormsDocumentService.EnableUndo(bool enable) { }
		void IWebFormsDocumentService.UpdateSelection() { }

		// IWebFormsBuilderUIService
		string IWebFormsBuilderUIService.BuildColor(Control owner, string initialColor)
		{
			using (var dlg = new ColorDialog { Color = ColorTranslator.FromHtml(string.IsNullOrEmpty(initialColor) ? "Black" : initialColor) })
				return dlg.ShowDialog(owner) == DialogResult.OK ? ColorTranslator.ToHtml(dlg.Color) : null;
		}
		string IWebFormsBuilderUIService.BuildUrl(Control owner, string initialUrl, string baseUrl, string caption, string filter, UrlBuilderOptions options)
		{
			var baseDir = new Uri(new Uri(baseUrl), ".");
			using (var dlg = new OpenFileDialog { Title = caption, Filter = (filter ?? "").TrimEnd('|'), InitialDirectory = baseDir.LocalPath })
			{
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return null;
				return Uri.UnescapeDataString(baseDir.MakeRelativeUri(new Uri(dlg.FileName)).ToString());
			}
		}

		// IWebFormReferenceManager
		Type[] TaggedTypes { get { return container.Components.Cast<object>().Select(c => c.GetType()).Where(t => t != typeof(System.Web.UI.Page)).GroupBy(t => t.Namespace).Select(g => g.First()).ToArray(); } }
		public string GetTagPrefix(Type type) { return "cc" + (Array.FindIndex(TaggedTypes, t => t.Namespace == type.Namespace) + 1); }
		public Type GetObjectType(string tagPrefix, string typeName) { return TaggedTypes.Where(t => GetTagPrefix(t) == tagPrefix).Select(t => t.Assembly.GetType(t.Namespace + "." + typeName)).FirstOrDefault(); }
		public string GetRegisterDirectives()
		{
			return string.Concat(TaggedTypes.Select(t => string.Format("<%@ Register TagPrefix=\"{0}\" Namespace=\"{1}\" Assembly=\"{2}\" %>\r\n", GetTagPrefix(t), t.Namespace, t.Assembly.GetName().Name)));
		}
	}

	// The page's item in its project and the project (one object): the project's folder, and its Object (its VSProject)
	// references the assemblies loaded here that are not the framework's.
	class WebProject : DevExpress.Web.ASPxDataControls.Design.IProjectItem, IProject
	{
		public WebProject(string folder) { FullName = folder; }
		public IProject ContainingProject { get { return this; } }
		public EnvDTE.DTE DTE { get { return null; } }
		public EnvDTE.Document Document { get { return null; } }
		public void Remove() { }
		public void Delete() { }
		public void Save(string fileName) { }
		public string Name { get; set; } = "WebProject";
		public string FullName { get; private set; }
		public object Object { get { return this; } }
		public IEnumerable References { get { return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !a.GlobalAssemblyCache).Select(a => new { Path = a.Location }).ToArray(); } }
	}

	// The context that Visual Studio's property grid gives a type editor or converter: the object that holds the
	// property (the control, or a nested object of it such as its Properties), the property, the page's container,
	// and the host's services. Changes are reported for the sited control that owns the object.
	public class PropertyContext : ITypeDescriptorContext
	{
		readonly Host host;
		public readonly IComponent Component;
		public PropertyContext(Host host, IComponent component, object instance, PropertyDescriptor property)
		{
			this.host = host;
			Component = component;
			Instance = instance;
			PropertyDescriptor = property;
		}
		public object Instance { get; private set; }
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public IContainer Container { get { return host.Container; } }
		public object GetService(Type serviceType) { return host.GetService(serviceType); }
		public bool OnComponentChanging() { host.OnComponentChanging(Component, Instance == Component ? PropertyDescriptor : null); return true; }
		public void OnComponentChanged() { host.OnComponentChanged(Component, Instance == Component ? PropertyDescriptor : null, null, null); }
	}
}
