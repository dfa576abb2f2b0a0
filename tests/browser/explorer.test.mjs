// ExplorerBar view in chromium: expanding and collapsing, the slide effect, group moving, KeepInView
// AutoScroll (also in Listbar view), and the down-level expand postback.
import { test, before, after } from 'node:test';
import assert from 'node:assert/strict';
import { launch, open, posting } from './host.mjs';

let browser;
before(async () => { browser = await launch(); });
after(async () => { await browser.close(); });

const explorer = '?target=UpLevel&view=ExplorerBar';

// Records postbacks instead of making them, so that the client-side state can be looked at first.
async function holdPostBacks(page)
{
	await page.evaluate(() => { window.posted = []; window.__doPostBack = (target, argument) => posted.push(target + '|' + argument); });
}

test('a double click on the header collapses and expands a group, and the state survives a postback', async () =>
{
	const page = await open(browser, explorer);
	await holdPostBacks(page);
	await page.click('#LB_Group_1_text');
	assert.equal(await page.isVisible('#LB_Group_1_items'), true);

	await page.dblclick('#LB_Group_1_text');
	assert.equal(await page.isVisible('#LB_Group_1_items'), false);
	assert.equal(await page.getAttribute('#LB_Group_1_header', 'class'), 'LBclpsGroup');
	assert.match(await page.getAttribute('#LB_Group_1_xpandImage', 'src'), /downarrows_white\.gif$/);
	assert.deepEqual(await page.evaluate(() => posted), ['LB|LB_Group_1:GroupCollapsed']);

	await posting(page, () => page.click('#Refresh'));
	assert.equal(await page.isVisible('#LB_Group_1_items'), false);
	assert.equal(await page.getAttribute('#LB_Group_1_header', 'class'), 'LBclpsGroup');

	await holdPostBacks(page);
	await page.dblclick('#LB_Group_1_text');
	await page.waitForTimeout(500);
	assert.equal(await page.evaluate(() => document.querySelector('#LB_Group_1_items div').style.height), '100%');
	assert.ok((await page.locator('#LB_Group_1_items').boundingBox()).height > 20);
});

test('dragging the third group above the first reorders them, and the order survives a postback', async () =>
{
	const page = await open(browser, explorer);
	const from = await page.locator('#LB_Group_2_text').boundingBox();
	const to = await page.locator('#LB_Group_0_group').boundingBox();
	await page.mouse.move(from.x + 5, from.y + 5);
	await page.mouse.down();
	await page.mouse.move(to.x + 5, to.y + 2, { steps: 5 });
	await page.mouse.up();
	const order = () => page.evaluate(() => [...document.querySelectorAll('table[id$="_group"]')].map(t => t.id));
	const moved = ['LB_Group_2_group', 'LB_Group_0_group', 'LB_Group_1_group', 'LB_Group_3_group', 'LB_Group_4_group'];
	assert.deepEqual(await order(), moved);

	await posting(page, () => page.click('#Refresh'));
	assert.deepEqual(await order(), moved);
});

test('KeepInView AutoScroll keeps the bar inside the viewport while the window scrolls, in both views', async () =>
{
	for (const query of [explorer, '?target=UpLevel'])
	{
		const page = await open(browser, query);
		assert.equal((await page.content()).split('ig_weblistbarASC.js').length, 2, query);
		await page.setViewportSize({ width: 600, height: 200 });
		await page.evaluate(() => window.scrollTo(0, 150));
		await page.waitForTimeout(100);
		assert.ok(await page.evaluate(() => document.getElementById('LB').getBoundingClientRect().top) >= 0, query);
	}
});

test('down-level: the expansion indicator posts back and the server collapses the group', async () =>
{
	const page = await open(browser, '?view=ExplorerBar&target=DownLevel');
	await posting(page, () => page.click('#LB_Group_1_xpandImage'));
	assert.equal(await page.textContent('#Events'), 'GroupCollapsed: Notes');
	assert.equal(await page.locator('#LB_Group_1_items').count(), 0);
});
