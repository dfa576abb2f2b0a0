// Listbar view in chromium: up-level, down-level IE (an IE 4 user agent) and down-level for other browsers.
import { test, before, after } from 'node:test';
import assert from 'node:assert/strict';
import { launch, open, posting } from './host.mjs';

let browser;
before(async () => { browser = await launch(); });
after(async () => { await browser.close(); });

const renderers = [
	{ name: 'up-level', query: '?target=UpLevel', group: '#LB_Group_2_bottom', item: '#LB_0_Item_1' },
	{ name: 'down-level IE', query: '', userAgent: 'Mozilla/4.0 (compatible; MSIE 4.01; Windows 98)', group: '#LB_Group_2_bottom', item: '#LB_0_Item_1' },
	{ name: 'down-level other', query: '?target=DownLevel', group: '#LB_bottomGroup_2 a', item: 'a:has(#LB_0_Item_1)' }
];

for (const r of renderers)
{
	test(r.name + ': picking a group shows its items, and an item click selects it and posts back', async () =>
	{
		const page = await open(browser, r.query, r.userAgent);
		await posting(page, () => page.click(r.group));
		assert.equal(await page.isVisible('#LB_Items_2'), true);
		assert.equal(await page.isVisible('#LB_Items_0'), false);
		assert.equal(await page.textContent('#Events'), 'GroupClicked: Tasks');

		await page.goto(page.url());
		await posting(page, () => page.click(r.item));
		assert.equal(await page.textContent('#Events'), 'ItemClicked: Sent');
		if (r.name != 'down-level other')
			assert.equal(await page.getAttribute('#LB_0_Item_1', 'class'), 'LBselItem');
	});
}

test('up-level: a BeforeGroupSelected function that returns true keeps the group', async () =>
{
	const page = await open(browser, '?target=UpLevel');
	await page.check('#Lock');
	await page.click('#LB_Group_2_bottom');
	assert.equal(await page.isVisible('#LB_Items_0'), true);
	assert.equal(await page.isVisible('#LB_Items_2'), false);
	assert.equal(await page.textContent('#Events'), '');

	await page.uncheck('#Lock');
	await posting(page, () => page.click('#LB_Group_2_bottom'));
	assert.equal(await page.isVisible('#LB_Items_2'), true);
});

test('up-level: an item click selects it on the client, records SelectItem and asks for the ItemClicked postback', async () =>
{
	const page = await open(browser, '?target=UpLevel');
	await page.evaluate(() => { window.posted = []; window.__doPostBack = (target, argument) => posted.push(target + '|' + argument); });
	await page.hover('#LB_0_Item_0');
	assert.equal(await page.getAttribute('#LB_0_Item_0', 'class'), 'LBhovItem');
	await page.click('#LB_0_Item_1');
	assert.equal(await page.getAttribute('#LB_0_Item_1', 'class'), 'LBselItem');
	assert.equal(await page.inputValue('#LB_hidden'), 'SelectItem\x02LB_0_Item_1');
	assert.deepEqual(await page.evaluate(() => posted), ['LB|LB_0_Item_1:ItemSelected']);
});
