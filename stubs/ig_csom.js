// Stand-in for the maker's common client script: only ig.getElementById is called.
var ig = {
	getElementById: function(id)
	{
		return document.getElementById(id);
	}
};
