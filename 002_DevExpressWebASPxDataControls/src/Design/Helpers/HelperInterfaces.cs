/*
 * Declares contracts for designer helpers. They cover supplying control sets for automatic preview
 * and a designer form that raises Closing, Apply and OK events and can enable its Apply button. A
 * third covers objects that hold an IServiceProvider.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
    using System;
    using System.ComponentModel;

    using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;

    public interface IAutoPreviewSupport {
        AutoPreviewControlSet[] GetControlSets();
    }

    public interface IBaseDesignerForm {
        event CancelEventHandler Closing;
        event ApplyButtonClickHandler ApplyButtonClick;
        event OkButtonClickHandler OkButtonClick;
        void EnableApplyButton(bool isEnable);
    }

    public interface IServiceProviderRequirer {
        IServiceProvider ServiceProvider {
            get;
            set;
        }
    }
}
