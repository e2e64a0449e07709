// Opens an empty window of the given name; the clicked link's own target then loads into it.
function opennewwin(name) {
	window.open("", name);
}
