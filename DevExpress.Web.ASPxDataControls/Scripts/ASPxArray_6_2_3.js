// Array helpers used by the event and collection scripts.
function _aspxArrayIndexOf(array, item) {
	for(var i = 0; i < array.length; i++)
		if(array[i] == item) return i;
	return -1;
}
function _aspxArrayRemove(array, item) {
	var index = _aspxArrayIndexOf(array, item);
	if(index > -1) array.splice(index, 1);
}
