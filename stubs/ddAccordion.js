/*
 * Stand-in for the third-party accordion script that OBVEVEXTemplate2011Menu links as
 * /Template2011/scripts/ddAccordion.js; no registry serves it. Plain DOM, no jQuery.
 * ddaccordion and ddaccordion2 each take init(config): once the page has loaded, a click on an
 * element of config.headerclass opens or closes the config.contentclass element after it, all
 * closed at first. It honours collapseprev, toggleclass, persiststate (open groups kept in
 * sessionStorage for the browser session), oninit and onopenclose.
 */
function ddaccordionGroup() {
	return {
		init: function (config) {
			document.addEventListener("DOMContentLoaded", function () { setup(config); });
		}
	};

	function setup(config) {
		var headers = [], contents = [], key = "ddaccordion-" + config.headerclass;
		Array.prototype.forEach.call(document.getElementsByClassName(config.headerclass), function (header) {
			var content = header.nextElementSibling;
			while (content && !content.classList.contains(config.contentclass))
				content = content.nextElementSibling;
			if (content) {
				headers.push(header);
				contents.push(content);
			}
		});

		function isOpen(index) {
			return contents[index].style.display == "block";
		}

		function openIndices() {
			return headers.map(function (header, index) { return index; }).filter(isOpen);
		}

		function show(index, open, user) {
			var header = headers[index], toggle = config.toggleclass || [];
			contents[index].style.display = open ? "block" : "none";
			if (toggle[open ? 0 : 1]) header.classList.remove(toggle[open ? 0 : 1]);
			if (toggle[open ? 1 : 0]) header.classList.add(toggle[open ? 1 : 0]);
			if (config.onopenclose) config.onopenclose(header, index, open ? "block" : "none", user);
		}

		headers.forEach(function (header, index) {
			contents[index].style.display = "none";
			header.addEventListener("click", function (event) {
				event.preventDefault();
				var open = !isOpen(index);
				if (open && config.collapseprev)
					openIndices().forEach(function (other) { show(other, false, true); });
				show(index, open, true);
				if (config.persiststate) sessionStorage.setItem(key, openIndices().join(","));
			});
		});

		if (config.persiststate)
			(sessionStorage.getItem(key) || "").split(",").forEach(function (index) {
				if (headers[index]) show(Number(index), true, false);
			});
		if (config.oninit) config.oninit(headers, openIndices());
	}
}

var ddaccordion = ddaccordionGroup();
var ddaccordion2 = ddaccordionGroup();
