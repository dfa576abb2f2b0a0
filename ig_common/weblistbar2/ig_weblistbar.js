// Client script of the listbar control: the object model the renderers build and the handlers their
// markup names. Ids: group "<bar>_Group_<g>", item "<bar>_<g>_Item_<i>"; the bar's id holds no "_".

var iglbar_bars = {};
var iglbar_drag = null;

function iglbar_element(id)
{
	return document.getElementById(id);
}

// Client objects, in the argument order the renderers write them.
function iglbar_ListbarGroup(id, text, key, enabled, groupClass, buttonClass, buttonHoverClass, buttonSelectedClass, itemIconStyle, itemSelectionStyle, targetUrl, targetFrame, items)
{
	this.id = id; this.text = text; this.key = key; this.enabled = enabled;
	this.groupClass = groupClass; this.buttonClass = buttonClass; this.buttonHoverClass = buttonHoverClass;
	this.buttonSelectedClass = buttonSelectedClass; this.itemIconStyle = itemIconStyle;
	this.itemSelectionStyle = itemSelectionStyle; this.targetUrl = targetUrl; this.targetFrame = targetFrame;
	this.items = items;
}

function iglbar_ExplorerBarGroup(id, text, key, enabled, groupClass, header, itemIconStyle, itemSelectionStyle, expanded, targetUrl, targetFrame, items)
{
	this.id = id; this.text = text; this.key = key; this.enabled = enabled; this.groupClass = groupClass;
	this.header = header; this.itemIconStyle = itemIconStyle; this.itemSelectionStyle = itemSelectionStyle;
	this.expanded = expanded; this.targetUrl = targetUrl; this.targetFrame = targetFrame; this.items = items;
}

// Down-level renderers write the header without its corner image ids.
function iglbar_Header(expanded, collapsed, hover, indicatorId, imageId, leftImageId, rightImageId)
{
	this.expanded = expanded; this.collapsed = collapsed; this.hover = hover;
	this.indicatorId = indicatorId; this.imageId = imageId; this.leftImageId = leftImageId; this.rightImageId = rightImageId;
}

function iglbar_HeaderStyle(className, indicator, image, leftCorner, rightCorner)
{
	this.className = className; this.indicator = indicator; this.image = image;
	this.leftCorner = leftCorner; this.rightCorner = rightCorner;
}

function iglbar_Item(id, text, key, defaultClass, hoverClass, selectedClass, targetUrl, targetFrame, image, selectedImage, enabled)
{
	this.id = id; this.text = text; this.key = key; this.defaultClass = defaultClass; this.hoverClass = hoverClass;
	this.selectedClass = selectedClass; this.targetUrl = targetUrl; this.targetFrame = targetFrame;
	this.image = image; this.selectedImage = selectedImage; this.enabled = enabled;
}

// Builds the bar from <id>_propsArray, <id>_groupsArray and, up-level, <id>_eventArray. Down-level
// pages have no event array and carry the postback flags in the props array instead.
function iglbar_getListbarById(id)
{
	var props = window[id + "_propsArray"], events = window[id + "_eventArray"];
	var bar = { id: id, uniqueId: window[id + "UniqueID"] || id, groups: window[id + "_groupsArray"], state: {}, events: events || [] };
	bar.selectedGroup = props[1];
	bar.enabled = props[4];
	bar.explorer = bar.groups.length > 0 && bar.groups[0] instanceof iglbar_ExplorerBarGroup;
	if (events)
	{
		bar.moving = props[5] == 1 && bar.explorer;
		bar.headerClickAction = props[6];
		bar.slide = props[7] == 0;
		bar.postBack = { group: events[0][1], collapsed: events[1][1], expanded: events[2][1], item: events[3][1] };
	}
	else
	{
		bar.headerClickAction = props[3];
		bar.postBack = { group: props[5], item: props[6], expanded: props[7], collapsed: props[8] };
	}
	for (var g = 0; g < bar.groups.length; g++)
	{
		var group = bar.groups[g];
		group.bar = bar;
		group.index = g;
		group.setText = iglbar_setGroupText;
		for (var i = 0; i < group.items.length; i++)
		{
			group.items[i].bar = bar;
			group.items[i].group = group;
			group.items[i].setText = iglbar_setItemText;
		}
	}
	var selected = bar.groups[bar.selectedGroup];
	bar.selectedItem = selected && props[2] >= 0 ? selected.items[props[2]] : null;
	iglbar_bars[id] = bar;
	if (bar.explorer && iglbar_element(id))
		iglbar_element(id).style.display = "";
	iglbar_fire(bar, 8, null);
	return bar;
}

// Calls the page function named for client event <index> as (oListbar, oSource, oEvent); a Before…
// function that returns true cancels the action.
function iglbar_fire(bar, index, source, evt)
{
	var handler = bar.events[index] ? window[bar.events[index][0]] : null;
	if (typeof handler != "function")
		return false;
	return index == 8 ? handler(bar, evt) == true : handler(bar, source, evt) == true;
}

// Records one entry of the client state that LoadPostData reads, and rewrites the hidden field.
function iglbar_setState(bar, key, fields)
{
	bar.state[key] = fields.join("\x02");
	var field = iglbar_element(bar.uniqueId + "_hidden") || iglbar_element(bar.id + "_hidden");
	var entries = [];
	for (var k in bar.state)
		entries.push(bar.state[k]);
	if (field)
		field.value = entries.join("\x01");
}

function iglbar_postBack(bar, id, action)
{
	__doPostBack(bar.uniqueId, id + ":" + action);
}

// Opens url in the bar's inner frame, in a window of that name, or (returning true) in this page.
function iglbar_navigate(bar, url, frame)
{
	if (!url)
		return false;
	var inner = iglbar_element(bar.id + "_InnerFrame");
	if (frame == bar.id + "_InnerFrame")
	{
		if (inner)
		{
			inner.src = url;
			return false;
		}
		frame = "";
	}
	if (frame)
	{
		window.open(url, frame);
		return false;
	}
	return true;
}

// Follows a navigation or a postback: a postback wins over a navigation of this page.
function iglbar_finish(bar, object, action, postBack)
{
	var here = iglbar_navigate(bar, object.targetUrl, object.targetFrame);
	if (postBack)
		iglbar_postBack(bar, object.id, action);
	else if (here)
		window.location.href = object.targetUrl;
}

function iglbar_fromId(id)
{
	var parts = id.split("_"), bar = iglbar_bars[parts[0]];
	if (!bar)
		return null;
	if (parts[1] == "Group")
		return bar.groups[parts[2]];
	var group = bar.groups[parts[1]];
	return group && parts[2] == "Item" ? group.items[parts[3]] : null;
}

function iglbar_killEvent(evt)
{
	if (evt)
	{
		evt.cancelBubble = true;
		if (evt.stopPropagation)
			evt.stopPropagation();
		if (evt.preventDefault)
			evt.preventDefault();
	}
	return false;
}

// Listbar view: group buttons.
function iglbar_paintGroupButton(group, hover)
{
	var selected = group.index == group.bar.selectedGroup;
	var className = selected ? group.buttonSelectedClass : hover ? group.buttonHoverClass : group.buttonClass;
	var positions = ["top", "bottom"];
	for (var p = 0; p < positions.length; p++)
	{
		var cell = iglbar_element(group.id + "_" + positions[p]);
		if (cell)
			cell.className = className;
	}
}

function iglbar_selectGroup(group, evt)
{
	var bar = group.bar;
	if (!bar.enabled || !group.enabled || iglbar_fire(bar, 4, group, evt))
		return;
	bar.selectedGroup = group.index;
	for (var g = 0; g < bar.groups.length; g++)
	{
		var id = bar.groups[g].id, top = iglbar_element(id + "_top_tr"), bottom = iglbar_element(id + "_bottom_tr");
		var pane = iglbar_element(bar.id + "_Items_" + g);
		if (top)
			top.style.display = g <= group.index ? "" : "none";
		if (bottom)
			bottom.style.display = g > group.index ? "" : "none";
		if (pane)
			pane.style.display = g == group.index ? "" : "none";
		iglbar_paintGroupButton(bar.groups[g], false);
	}
	if (iglbar_element(bar.id + "_Items"))
		iglbar_element(bar.id + "_Items").className = group.groupClass;
	if (iglbar_element(bar.id + "_BotGroup"))
		iglbar_element(bar.id + "_BotGroup").style.display = group.index == bar.groups.length - 1 ? "none" : "";
	iglbar_setState(bar, "SelectGroup", ["SelectGroup", group.id]);
	iglbar_fire(bar, 0, group, evt);
	iglbar_finish(bar, group, "GroupSelected", bar.postBack.group);
}

function iglbar_groupButtonClicked(evt, row)
{
	var group = iglbar_fromId(row.id);
	if (group)
		iglbar_selectGroup(group, evt);
}

// Paints a hovered or left group button, item or header, and calls MouseOver (9) or MouseOut (10).
function iglbar_hover(evt, source, paint, hover)
{
	if (source && (!hover || source.enabled && source.bar.enabled))
	{
		paint(source, hover);
		iglbar_fire(source.bar, hover ? 9 : 10, source, evt);
	}
}

function iglbar_groupButtonMouseOver(evt, cell)
{
	iglbar_hover(evt, iglbar_fromId(cell.id), iglbar_paintGroupButton, true);
}

function iglbar_groupButtonMouseOut(evt, cell)
{
	iglbar_hover(evt, iglbar_fromId(cell.id), iglbar_paintGroupButton, false);
}

// Items. FullRowSelection (0) styles the row, IconOnlySelection (1) only the icon.
function iglbar_paintItem(item, hover)
{
	var row = iglbar_element(item.id), icon = iglbar_element(item.id + "_img");
	var selected = item == item.bar.selectedItem, fullRow = item.group.itemSelectionStyle == 0;
	if (row)
		row.className = selected && fullRow ? item.selectedClass : hover ? item.hoverClass : item.defaultClass;
	if (icon)
	{
		icon.className = selected ? (fullRow ? "" : item.selectedClass) : item.defaultClass;
		if (item.image)
			icon.src = selected && item.selectedImage ? item.selectedImage : item.image;
	}
}

function iglbar_selectItem(item, evt)
{
	var bar = item.bar, previous = bar.selectedItem;
	if (!bar.enabled || !item.enabled || !item.group.enabled || iglbar_fire(bar, 7, item, evt))
		return;
	bar.selectedItem = item;
	if (previous && previous != item)
		iglbar_paintItem(previous, false);
	iglbar_paintItem(item, false);
	iglbar_setState(bar, "SelectItem", ["SelectItem", item.id]);
	iglbar_fire(bar, 3, item, evt);
	iglbar_finish(bar, item, "ItemSelected", bar.postBack.item);
}

function iglbar_itemClicked(evt, row)
{
	var item = iglbar_fromId(row.id);
	if (item)
		iglbar_selectItem(item, evt);
}

function iglbar_itemMouseOver(evt, row)
{
	iglbar_hover(evt, iglbar_fromId(row.id), iglbar_paintItem, true);
}

function iglbar_itemMouseOut(evt, row)
{
	iglbar_hover(evt, iglbar_fromId(row.id), iglbar_paintItem, false);
}

// Down-level anchors: (bar id, item or group id, postBack). Where the client objects exist (the IE
// renderer) the item was selected on mousedown already; elsewhere the server does the work.
function iglbar_postBackDL(barId, id, action)
{
	iglbar_postBack({ uniqueId: window[barId + "UniqueID"] || barId }, id, action);
	return iglbar_killEvent(window.event);
}

function iglbar_itemClickedDL(barId, itemId, postBack)
{
	if (iglbar_fromId(itemId))
		return iglbar_killEvent(window.event);
	return postBack ? iglbar_postBackDL(barId, itemId, "ItemSelected") : true;
}

function iglbar_groupButtonClickedDL(barId, groupId, postBack)
{
	return postBack ? iglbar_postBackDL(barId, groupId, "GroupSelected") : true;
}

function iglbar_expandGroupDL(barId, groupId, expand)
{
	return iglbar_postBackDL(barId, groupId, expand ? "GroupExpanded" : "GroupCollapsed");
}

// setText on client groups and items: changes the text shown and tells the server.
function iglbar_setGroupText(text)
{
	var ids = [this.id + "_text", this.id + "_text_top", this.id + "_text_bottom"];
	this.text = text;
	for (var i = 0; i < ids.length; i++)
	{
		if (iglbar_element(ids[i]))
			iglbar_element(ids[i]).textContent = text;
	}
	iglbar_setState(this.bar, "GroupTextChanged" + this.id, ["GroupTextChanged", this.id, text]);
}

function iglbar_setItemText(text)
{
	var row = iglbar_element(this.id), last = null;
	this.text = text;
	if (row)
	{
		var walker = document.createTreeWalker(row, NodeFilter.SHOW_TEXT), node;
		while ((node = walker.nextNode()))
		{
			if (/\S/.test(node.nodeValue))
				last = node;
		}
		if (last)
			last.nodeValue = text;
	}
	iglbar_setState(this.bar, "ItemTextChanged" + this.id, ["ItemTextChanged", this.id, text]);
}

// ExplorerBar view: headers, expanding and collapsing.
function iglbar_setImage(id, src)
{
	if (id && src && iglbar_element(id))
		iglbar_element(id).src = src;
}

function iglbar_paintHeader(group, hover)
{
	var header = group.header, style = group.expanded ? header.expanded : header.collapsed;
	var table = iglbar_element(group.id + "_header");
	if (table)
		table.className = hover ? header.hover.className : style.className;
	iglbar_setImage(header.indicatorId, style.indicator);
	iglbar_setImage(header.imageId, style.image);
	iglbar_setImage(header.leftImageId, style.leftCorner);
	iglbar_setImage(header.rightImageId, style.rightCorner);
}

// Opens the items row at once, or in a few steps for the Slide effect.
function iglbar_showItems(group)
{
	var row = iglbar_element(group.id + "_items");
	if (!row)
		return;
	row.style.display = group.expanded ? "" : "none";
	var box = row.getElementsByTagName("div")[0];
	if (!group.expanded || !group.bar.slide || !box)
		return;
	var full = box.scrollHeight, step = 0, steps = 5, height = box.style.height, overflow = box.style.overflow;
	box.style.overflow = "hidden";
	box.style.height = "0px";
	var timer = setInterval(function()
	{
		step++;
		box.style.height = Math.round(full * step / steps) + "px";
		if (step >= steps)
		{
			clearInterval(timer);
			box.style.height = height;
			box.style.overflow = overflow;
		}
	}, 30);
}

function iglbar_toggle(group, evt)
{
	var bar = group.bar, expand = !group.expanded;
	if (!bar.enabled || !group.enabled || iglbar_fire(bar, expand ? 6 : 5, group, evt))
		return;
	group.expanded = expand;
	iglbar_paintHeader(group, false);
	iglbar_showItems(group);
	var fields = ["ExpandGroup"];
	for (var g = 0; g < bar.groups.length; g++)
		fields.push(bar.groups[g].expanded ? "true" : "false");
	iglbar_setState(bar, "ExpandGroup", fields);
	iglbar_fire(bar, expand ? 2 : 1, group, evt);
	if (expand ? bar.postBack.expanded : bar.postBack.collapsed)
		iglbar_postBack(bar, group.id, expand ? "GroupExpanded" : "GroupCollapsed");
}

function iglbar_headerGroup(element)
{
	return iglbar_fromId(element.id.split("_").slice(0, 3).join("_"));
}

// HeaderClickAction: 0 click, 1 double click, 2 none.
function iglbar_headerClick(evt, table)
{
	var group = iglbar_headerGroup(table);
	if (!group || group.bar.moved)
		return;
	iglbar_fire(group.bar, 14, group, evt);
	if (group.bar.headerClickAction == 0)
		iglbar_toggle(group, evt);
}

function iglbar_headerDoubleClick(evt, table)
{
	var group = iglbar_headerGroup(table);
	if (!group)
		return;
	iglbar_fire(group.bar, 15, group, evt);
	if (group.bar.headerClickAction == 1)
		iglbar_toggle(group, evt);
}

function iglbar_toggleGroup(evt, image)
{
	var group = iglbar_headerGroup(image);
	if (group)
		iglbar_toggle(group, evt);
	return iglbar_killEvent(evt);
}

function iglbar_groupHeaderMouseOver(evt, table)
{
	iglbar_hover(evt, iglbar_headerGroup(table), iglbar_paintHeader, true);
}

function iglbar_groupHeaderMouseOut(evt, table)
{
	iglbar_hover(evt, iglbar_headerGroup(table), iglbar_paintHeader, false);
}

// Group moving (AllowGroupMoving GroupSwapping): a group is picked up by its header row and dropped
// above or below another group.
function iglbar_pickupGroup(evt, row)
{
	var group = iglbar_fromId(row.id);
	if (!group || !group.bar.moving || !group.bar.enabled || evt.button != 0)
		return;
	group.bar.moved = false;
	iglbar_drag = { group: group, y: evt.clientY, moving: false };
	document.onmouseup = iglbar_dropGroup;
}

function iglbar_MoveGroup(evt)
{
	evt = evt || window.event;
	var drag = iglbar_drag;
	if (!drag)
		return;
	if (!drag.moving)
	{
		if (Math.abs(evt.clientY - drag.y) < 4)
			return;
		if (iglbar_fire(drag.group.bar, 11, drag.group, evt))
		{
			iglbar_drag = null;
			return;
		}
		drag.moving = true;
		iglbar_element(drag.group.id + "_group").style.opacity = "0.6";
	}
	iglbar_fire(drag.group.bar, 13, drag.group, evt);
	if (evt.preventDefault)
		evt.preventDefault();
}

// The group tables in the order they stand.
function iglbar_groupTables(parent)
{
	var tables = [];
	for (var node = parent.firstChild; node; node = node.nextSibling)
	{
		if (node.nodeName == "TABLE" && /_group$/.test(node.id))
			tables.push(node);
	}
	return tables;
}

function iglbar_dropGroup(evt)
{
	evt = evt || window.event;
	var drag = iglbar_drag;
	iglbar_drag = null;
	document.onmouseup = null;
	if (!drag || !drag.moving)
		return;
	var bar = drag.group.bar, table = iglbar_element(drag.group.id + "_group"), parent = table.parentNode;
	table.style.opacity = "";
	var tables = iglbar_groupTables(parent), before = null;
	for (var t = 0; t < tables.length && !before; t++)
	{
		var rect = tables[t].getBoundingClientRect();
		if (tables[t] != table && evt.clientY < rect.top + rect.height / 2)
			before = tables[t];
	}
	if (before)
		parent.insertBefore(table, before);
	else
		parent.insertBefore(table, tables[tables.length - 1].nextSibling);
	bar.moved = true;
	tables = iglbar_groupTables(parent);
	var fields = ["GroupSwapped"];
	for (var g = 0; g < bar.groups.length; g++)
		fields.push(tables.indexOf(iglbar_element(bar.groups[g].id + "_group")));
	iglbar_setState(bar, "GroupSwapped", fields);
	iglbar_fire(bar, 12, drag.group, evt);
	setTimeout(function() { bar.moved = false; }, 0);
}
