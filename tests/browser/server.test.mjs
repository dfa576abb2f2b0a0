// Server-side jobs through the running example site: postback events, hidden-field actions, view state,
// templates and user controls, the ordinary button and the trial notice.
import { test } from 'node:test';
import assert from 'node:assert/strict';
import { get, postBack, events, props } from './host.mjs';

const up = '?target=UpLevel';
const explorer = '?target=UpLevel&view=ExplorerBar';
const hidden = (...entries) => ({ LB_hidden: entries.map(e => e.join('\x02')).join('\x01') });
const event = (argument) => ({ __EVENTTARGET: 'LB', __EVENTARGUMENT: argument });
const ie4 = 'Mozilla/4.0 (compatible; MSIE 4.01; Windows 98)';
// Each renderer: up-level listbar and explorer, down-level for other browsers, down-level IE.
const renderers = [[up], [explorer], ['?target=DownLevel'], ['?view=ExplorerBar&target=DownLevel'], ['?view=Listbar', ie4], ['?view=ExplorerBar', ie4]];

test('postbacks raise the server events and change the selection', async () =>
{
	const page = await get(up);
	let html = await postBack(page, up, event('LB_Group_2:GroupSelected'));
	assert.deepEqual(events(html), ['GroupClicked: Tasks']);
	assert.deepEqual(props(html).slice(1, 3), ['2', '-1']);

	html = await postBack(page, up, event('LB_2_Item_1:ItemSelected'));
	assert.deepEqual(events(html), ['ItemClicked: Later']);
	assert.deepEqual(props(html).slice(1, 3), ['2', '1']);
});

test('expand and collapse postbacks raise their events and change Expanded', async () =>
{
	const page = await get(explorer);
	let html = await postBack(page, explorer, event('LB_Group_1:GroupCollapsed'));
	assert.deepEqual(events(html), ['GroupCollapsed: Notes']);
	assert.match(html, /<tr style="display:none;" id="LB_Group_1_items"/);

	html = await postBack(html, explorer, event('LB_Group_1:GroupExpanded'));
	assert.deepEqual(events(html), ['GroupExpanded: Notes']);
	assert.doesNotMatch(html, /<tr style="display:none;" id="LB_Group_1_items"/);
});

test('hidden-field actions apply and survive later postbacks', async () =>
{
	let html = await postBack(await get(explorer), explorer, hidden(
		['SelectGroup', 'LB_Group_2'], ['SelectItem', 'LB_2_Item_1'],
		['ItemTextChanged', 'LB_0_Item_0', 'Renamed'], ['GroupTextChanged', 'LB_Group_1', 'Jottings'],
		['GroupSwapped', 2, 0, 1, 3, 4], ['ExpandGroup', false, true, false, true, true]));
	for (let round = 0; round < 2; round++)
	{
		assert.deepEqual(props(html).slice(1, 3), ['2', '1']);
		assert.match(html, /"LB_0_Item_0","Renamed"/);
		assert.match(html, /"LB_Group_1","Jottings"/);
		assert.deepEqual([...html.matchAll(/id="(LB_Group_\d)_group"/g)].map(m => m[1]),
			['LB_Group_1', 'LB_Group_2', 'LB_Group_0', 'LB_Group_3', 'LB_Group_4']);
		assert.deepEqual([...html.matchAll(/<tr style="display:none;" id="(LB_Group_\d)_items"/g)].map(m => m[1]),
			['LB_Group_2', 'LB_Group_0']);
		html = await postBack(html, explorer, { Refresh: 'Refresh' });
	}
});

test('down-level IE renderers inside a user control name the hidden field as the server reads it', async () =>
{
	for (const view of ['Listbar', 'ExplorerBar'])
	{
		const query = '?in=W&view=' + view;
		const page = await get(query, ie4);
		const name = page.match(/<input type="hidden" name="([^"]*)" id="LB_hidden"/)[1];
		const html = await postBack(page, query, { Refresh: 'Refresh',
			[name]: hidden(['SelectGroup', 'LB_Group_1'], ['SelectItem', 'LB_1_Item_1'], ['ExpandGroup', true, false]).LB_hidden }, ie4);
		assert.deepEqual(props(html).slice(1, 3), ['1', '1'], view);
		if (view == 'ExplorerBar')
			assert.match(html, /<tr style="display:none;" id="LB_Group_1_items"/);
	}
});

test('every renderer writes group and item text as text, not as markup', async () =>
{
	for (const [query, userAgent] of renderers)
	{
		const html = await postBack(await get(query, userAgent), query, hidden(
			['GroupTextChanged', 'LB_Group_1', 'Notes & 2 < 3'], ['ItemTextChanged', 'LB_0_Item_0', 'Inbox <3>']), userAgent);
		assert.ok(html.includes('Notes &amp; 2 &lt; 3') && html.includes('Inbox &lt;3&gt;'), query);
		assert.ok(!html.includes('2 < 3') && !html.includes('<3>'), query);
	}
});

test('down-level renderers take a script file name without an extension', async () =>
{
	const script = '/ig_common/weblistbar2/ig_weblistbar';
	for (const [query, userAgent] of renderers.slice(2))
		assert.ok((await get(query + '&script=' + script, userAgent)).includes('src="' + script + (userAgent ? 'IE4' : 'NS4') + '.js"'), query);
});

test('group styles: a group with only a button style has its own hover and selected classes; down-level items take the group back color', async () =>
{
	assert.match(await get(up), /"LB_Group_1","Notes","",true,"LBgrp","LB1def","LB1hov","LB1sel"/);
	assert.match(await get('?target=DownLevel'), /<td height="100%" style="background:#4A657B;">/);
});

test('template and user-control groups render their controls, found through FindControl and bound by DataBind', async () =>
{
	const page = await get(up);
	assert.match(page, /<input type="text" name="LB\$ctl00\$NoteText"/);
	assert.match(page, /<input type="text" name="LB\$ctl01\$ctl00\$Remark"/);
	assert.match(page, /Groups: 5/);
	const html = await postBack(page, up, { 'LB$ctl00$NoteText': 'typed', Refresh: 'Refresh' });
	assert.match(html, /Note: typed/);
	assert.deepEqual(events(html), []);
});

test('every renderer writes the trial notice once', async () =>
{
	for (const query of [up, explorer, '?target=DownLevel', '?view=ExplorerBar&target=DownLevel'])
		assert.equal((await get(query)).split('UltraWebListbar - trial version').length, 2, query);
});
