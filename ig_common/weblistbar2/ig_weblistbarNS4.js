// Down-level script (NS4): the shared client script serves it, reading the down-level props array.
document.write('<script src="' + document.currentScript.src.replace(/NS4\.js(\?.*)?$/, ".js") + '"><\/script>');
