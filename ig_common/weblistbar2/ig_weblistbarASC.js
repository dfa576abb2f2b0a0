// KeepInView AutoScroll: keeps the bar in view while the window scrolls (window.onscroll=ig_initScroll).
function iglbar_autoScroll(bar)
{
	if (!bar)
		return;
	if (bar.iglbar_top == null)
	{
		bar.style.position = "relative";
		bar.style.top = "0px";
		bar.iglbar_top = bar.getBoundingClientRect().top + window.pageYOffset;
	}
	bar.style.top = Math.max(0, window.pageYOffset - bar.iglbar_top) + "px";
}
