/*
 * Tells a client event handler written as an inline function definition (0) apart from one given
 * as an external function name (1).
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
    internal enum EventHandlerDefinitionType : int {
        FunctionDefenition = 0,
        ExternalFunctionName = 1,
    }
}
