// Helpers for the tests that run against the example site served by example/start.
export const base = (process.env.LISTBAR_URL || 'http://127.0.0.1:8080') + '/Default.aspx';

// The page as a visitor's browser first gets it, optionally as another browser.
export async function get(query = '', userAgent)
{
	const response = await fetch(base + query, { headers: userAgent ? { 'User-Agent': userAgent } : {} });
	return response.text();
}

// Posts the page's form back as a browser does: every hidden field, plus the given fields.
export async function postBack(html, query, fields, userAgent)
{
	const form = new URLSearchParams();
	for (const [, name, value] of html.matchAll(/<input type="hidden" name="([^"]*)" id="[^"]*" value="([^"]*)"/g))
		form.set(name, value);
	for (const [name, value] of Object.entries(fields))
		form.set(name, value);
	const response = await fetch(base + query, { method: 'POST', body: form, headers: userAgent ? { 'User-Agent': userAgent } : {} });
	const text = await response.text();
	if (response.status !== 200)
		throw new Error('postback failed: ' + response.status + ' ' + text.replace(/<[^>]*>/g, '').slice(0, 2000));
	return text;
}

// The events the page's handlers wrote.
export function events(html)
{
	return (html.match(/<span id="Events">(.*?)<\/span>/) || [, ''])[1].split('<br>').filter(Boolean);
}

// The up-level listbar's props array: [barWidth, selectedGroup, selectedItem, ...].
export function props(html)
{
	return html.match(/LB_propsArray=\[([^\]]*)\]/)[1].split(',');
}

// A page of the example in Debian's chromium, optionally as another browser.
export async function open(browser, query, userAgent)
{
	const context = await browser.newContext(userAgent ? { userAgent } : {});
	const page = await context.newPage();
	page.on('pageerror', error => { throw error; });
	await page.goto(base + query);
	return page;
}

export async function launch()
{
	const { chromium } = await import('playwright-core');
	return chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--headless', '--no-sandbox', '--disable-gpu',
		'--no-first-run', '--disable-background-networking', '--disable-component-update', '--disable-sync'] });
}

// Does something that posts the page back and waits for the new page.
export async function posting(page, action)
{
	await Promise.all([page.waitForNavigation(), action()]);
}
