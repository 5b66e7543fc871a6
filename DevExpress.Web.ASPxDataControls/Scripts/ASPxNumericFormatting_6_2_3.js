// Reads and writes numbers the way the server does: the editors show the invariant form ("1234.5"), and
// the server also accepts the culture's decimal separator, taken from the page's NumericFormatInfo block.
var __aspxNumericFormatInfo = null;
function aspxGetNumericFormatInfo() {
	if(__aspxNumericFormatInfo == null)
		__aspxNumericFormatInfo = new NumericFormatInfo();
	return __aspxNumericFormatInfo;
}
// Returns the number in text, or null when text holds none.
function aspxParseNumber(text) {
	var info = aspxGetNumericFormatInfo();
	var str = _aspxTrim(text);
	if(str == "") return null;
	if(info.NumberDecimalSeparator != ".")
		str = str.split(info.NumberDecimalSeparator).join(".");
	if(!/^[-+]?(\d+\.?\d*|\.\d+)$/.test(str)) return null;
	return parseFloat(str);
}
function aspxFormatNumber(value) {
	if(!_isExists(value)) return "";
	return String(Math.round(value * 1e10) / 1e10);
}
