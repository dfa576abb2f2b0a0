// Down-level script (IE4): the shared client script serves it, reading the down-level props array.
document.write('<script src="' + document.currentScript.src.replace(/IE4\.js(\?.*)?$/, ".js") + '"><\/script>');
