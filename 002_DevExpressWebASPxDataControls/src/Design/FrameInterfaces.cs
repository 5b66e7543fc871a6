/*
 * Defines the contracts editor frames use to get data from the object being edited. They cover
 * data-source bindings, client-side events, collections, look-and-feel, options and styles. Two
 * binding interfaces extend ISupportDataBindingsFrame. One adds a data field; the other adds a
 * data member, a key field and a processing mode.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
    using System.ComponentModel;

    public interface ISupportASPxEditorDataBindingsFrame : ISupportDataBindingsFrame {
        string DataField {
            get;
            set;
        }
    }

    public interface ISupportClientEventsEditorFrame {
        ClientSideEvents GetClientEventsOwnerObject();
    }

    public interface ISupportCollectionEditorFrame {
        object GetCollectionObject(string collectionPropertyName);
        string GetNavBarItemName();
    }

    public interface ISupportDataBindingsFrame {
        string DataSourcePropertyName {
            get;
        }
        /// <summary>
        /// Reports whether the given component is an acceptable data source for the implementer.
        /// </summary>
        bool IsValidDataSourceType(IComponent component);
    }

    public interface ISupportDataControllerDataBindingsFrame : ISupportDataBindingsFrame {
        string DataMember {
            get;
            set;
        }
        string DataKeyField {
            get;
            set;
        }
        ProcessingMode ProcessingMode {
            get;
            set;
        }
    }

    public interface ISupportLookAndFeelFrame {
        LookAndFeel GetLookAndFeel();
    }

    public interface ISupportOptionsEditorFrame {
        Options[] GetOptionsOwnerObjects();
    }

    public interface ISupportStylesFrame {
        string[] GetStyles();
        object GetStyleOwnerObject();
    }
}
