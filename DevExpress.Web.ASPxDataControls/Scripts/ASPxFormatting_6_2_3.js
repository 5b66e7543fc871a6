// Formatting helpers shared by the date and number scripts.
function _aspxPadLeft(value, length) {
	var str = String(value);
	while(str.length < length) str = "0" + str;
	return str;
}
function _aspxEscapeRegExp(str) {
	return String(str).replace(/[.*+?^${}()|[\]\\\/]/g, "\\$&");
}
