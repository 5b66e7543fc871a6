// Formats and parses dates with .NET date patterns ("d", "D" or custom ones such as "dd.MM.yyyy"), using
// the page's DateTimeFormatInfo block (the culture the server formats and parses with).
var __aspxDateFormatInfo = null;
function aspxGetDateFormatInfo() {
	if(__aspxDateFormatInfo == null)
		__aspxDateFormatInfo = new DateTimeFormatInfo();
	return __aspxDateFormatInfo;
}
function _aspxExpandDatePattern(pattern, info) {
	if(pattern == "" || pattern == "d") return info.ShortDatePattern;
	if(pattern == "D") return info.LongDatePattern;
	if(pattern == "t") return info.ShortTimePattern;
	if(pattern == "T") return info.LongTimePattern;
	if(pattern == "f") return info.LongDatePattern + " " + info.ShortTimePattern;
	if(pattern == "F") return info.FullDateTimePattern;
	if(pattern == "g") return info.ShortDatePattern + " " + info.ShortTimePattern;
	if(pattern == "G") return info.ShortDatePattern + " " + info.LongTimePattern;
	if(pattern == "m" || pattern == "M") return info.MonthDayPattern;
	return pattern;
}
// Splits a pattern into tokens: {f: "dd"} for fields, {t: "text"} for literal text.
function _aspxTokenizeDatePattern(pattern, info) {
	var tokens = [];
	var i = 0;
	while(i < pattern.length) {
		var ch = pattern.charAt(i);
		if(ch == "'" || ch == "\"") {
			var end = pattern.indexOf(ch, i + 1);
			if(end < 0) end = pattern.length;
			tokens.push({ t: pattern.substring(i + 1, end) });
			i = end + 1;
		} else if(ch == "\\") {
			tokens.push({ t: pattern.charAt(i + 1) });
			i += 2;
		} else if("dMyHhmstf".indexOf(ch) > -1) {
			var j = i;
			while(j < pattern.length && pattern.charAt(j) == ch) j++;
			tokens.push({ f: pattern.substring(i, j) });
			i = j;
		} else {
			tokens.push({ t: ch == "/" ? info.DateSeparator : (ch == ":" ? info.TimeSeparator : ch) });
			i++;
		}
	}
	return tokens;
}
function aspxFormatDate(date, pattern) {
	if(!_isExists(date)) return "";
	var info = aspxGetDateFormatInfo();
	var tokens = _aspxTokenizeDatePattern(_aspxExpandDatePattern(pattern, info), info);
	var result = "";
	for(var i = 0; i < tokens.length; i++) {
		var f = tokens[i].f;
		if(!_isExists(f)) { result += tokens[i].t; continue; }
		var c = f.charAt(0), n = f.length;
		var hours12 = date.getHours() % 12 == 0 ? 12 : date.getHours() % 12;
		switch(c) {
			case "d": result += n == 1 ? date.getDate() : (n == 2 ? _aspxPadLeft(date.getDate(), 2) :
				(n == 3 ? info.AbbreviatedDayNames[date.getDay()] : info.DayNames[date.getDay()])); break;
			case "M": result += n == 1 ? (date.getMonth() + 1) : (n == 2 ? _aspxPadLeft(date.getMonth() + 1, 2) :
				(n == 3 ? info.AbbreviatedMonthNames[date.getMonth()] : info.MonthNames[date.getMonth()])); break;
			case "y": result += n <= 2 ? _aspxPadLeft(date.getFullYear() % 100, n) : _aspxPadLeft(date.getFullYear(), n); break;
			case "H": result += _aspxPadLeft(date.getHours(), n); break;
			case "h": result += _aspxPadLeft(hours12, n); break;
			case "m": result += _aspxPadLeft(date.getMinutes(), n); break;
			case "s": result += _aspxPadLeft(date.getSeconds(), n); break;
			case "t": var designator = date.getHours() < 12 ? info.AMDesignator : info.PMDesignator;
				result += n == 1 ? designator.charAt(0) : designator; break;
			case "f": result += _aspxPadLeft(date.getMilliseconds(), 3).substring(0, n); break;
		}
	}
	return result;
}
function _aspxFindName(text, names) {
	var lower = text.toLowerCase();
	var best = -1;
	for(var i = 0; i < names.length; i++)
		if(names[i] != "" && lower.indexOf(names[i].toLowerCase()) == 0 && (best < 0 || names[i].length > names[best].length))
			best = i;
	return best < 0 ? null : { index: best, length: names[best].length };
}
// Returns the Date read from text by the pattern, or null when the text does not match it (digits counted as DateTime.ParseExact counts them).
function aspxParseDate(text, pattern) {
	var info = aspxGetDateFormatInfo();
	var tokens = _aspxTokenizeDatePattern(_aspxExpandDatePattern(pattern, info), info);
	text = _aspxTrim(text);
	var pos = 0, year = new Date().getFullYear(), month = 0, day = 1, hours = 0, minutes = 0, seconds = 0, pm = null;
	for(var i = 0; i < tokens.length; i++) {
		var token = tokens[i];
		if(!_isExists(token.f)) {
			var literal = _aspxTrim(token.t);
			while(pos < text.length && text.charAt(pos) == " ") pos++;
			if(literal == "") continue;
			if(text.substr(pos, literal.length).toLowerCase() != literal.toLowerCase()) return null;
			pos += literal.length;
			continue;
		}
		var c = token.f.charAt(0), n = token.f.length;
		if((c == "M" || c == "d") && n >= 3 || c == "t") {
			var names = c == "M" ? (n == 3 ? info.AbbreviatedMonthNames : info.MonthNames) :
				(c == "d" ? (n == 3 ? info.AbbreviatedDayNames : info.DayNames) : [info.AMDesignator, info.PMDesignator]);
			var found = _aspxFindName(text.substring(pos), names);
			if(found == null) return null;
			if(c == "M") month = found.index;
			if(c == "t") pm = found.index == 1;
			pos += found.length;
			continue;
		}
		var digits = new RegExp("^\\d{" + (n == 1 && c != "f" ? "1,2" : n) + "}").exec(text.substring(pos));
		if(digits == null) return null;
		var value = parseInt(digits[0], 10);
		pos += digits[0].length;
		switch(c) {
			case "d": day = value; break;
			case "M": month = value - 1; break;
			case "y": year = digits[0].length <= 2 ? 2000 + value - (value > 29 ? 100 : 0) : value; break;
			case "H": case "h": hours = value; break;
			case "m": minutes = value; break;
			case "s": seconds = value; break;
		}
	}
	if(_aspxTrim(text.substring(pos)) != "") return null;
	if(pm != null && hours < 12 && pm) hours += 12;
	if(pm != null && hours == 12 && !pm) hours = 0;
	var date = new Date(year, month, day, hours, minutes, seconds);
	if(date.getMonth() != month || date.getDate() != day) return null;
	return date;
}
