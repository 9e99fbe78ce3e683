// Script of AspWebControl.Calendar. The control posts only its hidden input: these functions
// fill it from the year, month, day (and hour, minute) boxes as year-month-day[ hour:minute],
// digits only. The page sets _DatePickerCssPath and _DatePickerImagePath before this file.

// The element that raised the current event (the handlers in the HTML pass no element).
function dp_src() {
	var e = window.event;
	return e ? (e.target || e.srcElement) : null;
}

// The picker (its DPFrame span) that holds el.
function dp_frame(el) {
	while (el && el.className != 'DPFrame') el = el.parentNode;
	return el;
}

// The box of one part (year, month, day, hour, minute) of a picker, or its hidden input ('').
function dp_box(frame, part) {
	var inputs = frame.getElementsByTagName('input');
	for (var i = 0; i < inputs.length; i++) {
		if (part == '' ? inputs[i].type == 'hidden' : inputs[i].name.slice(-part.length - 1) == '_' + part)
			return inputs[i];
	}
	return null;
}

// Keeps the digits of each box and writes the hidden input: empty until year, month and day are
// all given; the time follows when an hour or a minute is given.
function dp_update(frame) {
	if (!frame) return;
	var v = {}, parts = ['year', 'month', 'day', 'hour', 'minute'];
	for (var i = 0; i < parts.length; i++) {
		var box = dp_box(frame, parts[i]);
		if (box) box.value = box.value.replace(/\D/g, '');
		v[parts[i]] = box ? box.value : '';
	}
	var s = '';
	if (v.year && v.month && v.day) {
		s = v.year + '-' + v.month + '-' + v.day;
		if (v.hour || v.minute) s += ' ' + (v.hour || '0') + ':' + (v.minute || '0');
	}
	dp_box(frame, '').value = s;
}

// onkeypress: with 'number', only digits (and control keys) are typed.
function KeyFilter(type) {
	var e = window.event;
	if (!e || type != 'number') return true;
	var c = e.charCode || e.keyCode;
	return c < 32 || (c >= 48 && c <= 57);
}

function dp_focus(part) {
	var el = dp_src();
	if (el && el.select) el.select();
	return true;
}

// Updates the hidden input once the key has changed the box.
function dp_keyDown(part) {
	var frame = dp_frame(dp_src());
	setTimeout(function () { dp_update(frame); }, 0);
	return true;
}

function dp_change() { dp_update(dp_frame(dp_src())); }

function dp_blur() { dp_update(dp_frame(dp_src())); }

// The image's onclick: a month in the page's iFrmCalendar frame, below the image; a click on a
// day fills the boxes. The picker is found from the image, so its id is not needed.
var dp_target = null;

function GetCalendar(img, id) {
	var f = document.getElementById('iFrmCalendar');
	if (f.style.display != 'none' && dp_target == dp_frame(img)) { f.style.display = 'none'; return; }
	dp_target = dp_frame(img);
	var y = parseInt(dp_box(dp_target, 'year').value, 10), m = parseInt(dp_box(dp_target, 'month').value, 10);
	if (!(y > 0 && m >= 1 && m <= 12)) { var t = new Date(); y = t.getFullYear(); m = t.getMonth() + 1; }
	var r = img.getBoundingClientRect();
	f.style.left = (r.left + window.pageXOffset) + 'px';
	f.style.top = (r.bottom + window.pageYOffset) + 'px';
	f.style.display = '';
	dp_month(y, m);
}

function dp_month(y, m) {
	if (m < 1) { y--; m = 12; }
	if (m > 12) { y++; m = 1; }
	var first = new Date(y, m - 1, 1).getDay(), days = new Date(y, m, 0).getDate();
	var h = '<html><head><link rel="stylesheet" type="text/css" href="' + _DatePickerCssPath + '"></head><body class="DPCalendar"><table>'
		+ '<tr><td><a href="#" onclick="parent.dp_month(' + y + ',' + (m - 1) + ');return false;">&lt;</a></td>'
		+ '<td colspan="5">' + y + '-' + m + '</td>'
		+ '<td><a href="#" onclick="parent.dp_month(' + y + ',' + (m + 1) + ');return false;">&gt;</a></td></tr>'
		+ '<tr><th>\u65e5</th><th>\u4e00</th><th>\u4e8c</th><th>\u4e09</th><th>\u56db</th><th>\u4e94</th><th>\u516d</th></tr><tr>';
	for (var i = 0; i < first; i++) h += '<td></td>';
	for (var d = 1; d <= days; d++) {
		h += '<td><a href="#" onclick="parent.dp_pick(' + y + ',' + m + ',' + d + ');return false;">' + d + '</a></td>';
		if ((first + d) % 7 == 0 && d < days) h += '</tr><tr>';
	}
	var doc = window.frames['iFrmCalendar'].document;
	doc.open();
	doc.write(h + '</tr></table></body></html>');
	doc.close();
}

function dp_pick(y, m, d) {
	dp_box(dp_target, 'year').value = y;
	dp_box(dp_target, 'month').value = m;
	dp_box(dp_target, 'day').value = d;
	dp_update(dp_target);
	document.getElementById('iFrmCalendar').style.display = 'none';
}
