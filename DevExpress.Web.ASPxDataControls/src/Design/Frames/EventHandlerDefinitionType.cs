/*
 * Lists the two forms an event handler can take: a written function definition, or the name of an
 * external function.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	enum EventHandlerDefinitionType {
		FunctionDefenition,
		ExternalFunctionName
	}
}
