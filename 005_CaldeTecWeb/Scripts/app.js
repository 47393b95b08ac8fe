// The admin program's one shared script: drop-downs filled from JSON feeds, document uploads, and
// grids filled from [GridAction] endpoints (GridCommand wire format: page, size, orderBy "Member-asc~Other-desc").
(function () {
    function post(url, body) {
        return fetch(url, { method: 'POST', body: body, credentials: 'same-origin', headers: { 'X-Requested-With': 'XMLHttpRequest' } })
            .then(function (r) { return r.json(); });
    }

    function first(item, names) {
        for (var i = 0; i < names.length; i++) if (item[names[i]] !== undefined) return item[names[i]];
    }

    // <select data-feed="url" data-selected="id" data-label="placeholder">: options from the feed's
    // [{ Value, Text, Selected }], [{ id, text|name, selected }], [{ Id, Name }] or [{ v1, v2 }], bare or in Data/data
    document.querySelectorAll('select[data-feed]').forEach(function (select) {
        var body = new URLSearchParams({ label: select.dataset.label || '', selectedId: select.dataset.selected || '0' });
        post(select.dataset.feed, body).then(function (answer) {
            var items = Array.isArray(answer) ? answer : (answer.Data || answer.data || []);
            items.forEach(function (item) {
                // [{ Id, Value, Selected }] (Company/AllCarriers): Id is the option's value, Value its text
                if (item.Text === undefined && item.Id !== undefined && item.Value !== undefined) item = { Value: item.Id, Text: item.Value, Selected: item.Selected };
                var value = String(first(item, ['Value', 'id', 'Id', 'v1']));
                var text = first(item, ['Text', 'text', 'name', 'Name', 'v2']);
                var selected = first(item, ['Selected', 'selected', 'isSelected', 'IsSelected']);
                select.add(new Option(text, value, false, selected || value === select.dataset.selected));
            });
        });
    });

    // <input type="file" data-upload="url" data-target="id">: the uploaded document's id goes to the target input
    document.querySelectorAll('input[type=file][data-upload]').forEach(function (input) {
        input.addEventListener('change', function () {
            var body = new FormData();
            body.append('file', input.files[0]);
            post(input.dataset.upload, body).then(function (result) {
                if (result.success) document.getElementById(input.dataset.target).value = result.documentId;
            });
        });
    });

    // <table data-grid="url" data-filter="formId" data-size="10"> with <th data-field="Member"> columns and
    // optional data-edit="url prefix" / data-delete="url" for the row links
    document.querySelectorAll('table[data-grid]').forEach(function (table) {
        var state = { page: 1, size: parseInt(table.dataset.size || '10', 10), orderBy: '' };
        var fields = Array.prototype.map.call(table.querySelectorAll('th[data-field]'), function (th) { return th.dataset.field; });
        var body = table.tBodies[0] || table.createTBody();
        var pager = document.createElement('div');
        pager.className = 'pager';
        table.parentNode.insertBefore(pager, table.nextSibling);

        function load() {
            var form = table.dataset.filter ? document.getElementById(table.dataset.filter) : null;
            var data = form ? new URLSearchParams(new FormData(form)) : new URLSearchParams();
            data.set('page', state.page); data.set('size', state.size); data.set('orderBy', state.orderBy);
            post(table.dataset.grid, data).then(render);
        }

        function render(model) {
            body.innerHTML = '';
            (model.Data || []).forEach(function (row) {
                var tr = body.insertRow();
                fields.forEach(function (field) { tr.insertCell().textContent = row[field] == null ? '' : row[field]; });
                if (table.dataset.edit || table.dataset.delete) {
                    var cell = tr.insertCell();
                    if (table.dataset.edit) {
                        var a = document.createElement('a'); a.href = table.dataset.edit + row.Id; a.textContent = '✎'; cell.appendChild(a);
                    }
                    if (table.dataset.delete) {
                        var b = document.createElement('button'); b.type = 'button'; b.textContent = '✖';
                        b.onclick = function () { post(table.dataset.delete, new URLSearchParams({ id: row.Id })).then(load); };
                        cell.appendChild(b);
                    }
                }
            });
            var pages = Math.max(1, Math.ceil((model.Total || 0) / state.size));
            pager.innerHTML = '';
            for (var p = 1; p <= pages; p++) {
                var link = document.createElement('button');
                link.type = 'button'; link.textContent = p; link.disabled = p === state.page;
                link.onclick = (function (page) { return function () { state.page = page; load(); }; })(p);
                pager.appendChild(link);
            }
            pager.appendChild(document.createTextNode(' ' + (model.Total || 0)));
        }

        table.querySelectorAll('th[data-field]').forEach(function (th) {
            th.onclick = function () {
                state.orderBy = th.dataset.field + (state.orderBy === th.dataset.field + '-asc' ? '-desc' : '-asc');
                load();
            };
        });
        if (table.dataset.filter) {
            document.getElementById(table.dataset.filter).addEventListener('submit', function (e) { e.preventDefault(); state.page = 1; load(); });
        }
        load();
    });

    // <select data-depends="ParentName" data-depends-feed="url" data-param="name">: when the form's ParentName changes,
    // the options are those the feed answers for name=<parent's value> (the first option alone while the parent is empty)
    document.querySelectorAll('select[data-depends]').forEach(function (select) {
        var parent = select.form.elements[select.dataset.depends], head = select.options[0];
        parent.addEventListener('change', function () {
            select.length = 0;
            if (!parent.value) { if (head) select.add(head); return; }
            post(select.dataset.dependsFeed, new URLSearchParams([[select.dataset.param, parent.value]])).then(function (items) {
                items.forEach(function (item) { select.add(new Option(first(item, ['Text', 'text', 'name']), first(item, ['Value', 'id']))); });
            });
        });
    });

    // <figure data-chart="url" data-body="name=value" data-labels="a|b"> (dashboard panels): the chart action's answer as
    // plain bars, one row a label (a string array, the x/name of [{ x, y }] and [{ name, count }], else data-labels), one
    // column a number series ([numbers], the y/count of those, or [{ name, data }]), and its single numbers as captions
    document.querySelectorAll('figure[data-chart]').forEach(function (figure) {
        post(figure.dataset.chart, new URLSearchParams(figure.dataset.body || '')).then(function (answer) {
            var texts = [], series = [], labels = null;
            Object.keys(answer).forEach(function (key) {
                var value = answer[key], item = Array.isArray(value) ? value[0] : null;
                if (Array.isArray(value) && !value.length) return;
                if (typeof value === 'number') {
                    var caption = document.createElement('p'); caption.textContent = key + ': ' + value; figure.appendChild(caption);
                } else if (Array.isArray(value) && typeof item !== 'object') {
                    if (typeof item === 'string') texts.push(value); else series.push({ name: key, data: value });
                } else if (item && Array.isArray(item.data)) {
                    value.forEach(function (s) { series.push({ name: s.name, data: s.data }); });
                } else if (item) {
                    var names = Object.keys(item).filter(function (k) { return typeof item[k] === 'string'; });
                    labels = value.map(function (row) { return row[names[0]]; });
                    Object.keys(item).filter(function (k) { return typeof item[k] === 'number'; }).forEach(function (k) {
                        series.push({ name: k, data: value.map(function (row) { return row[k]; }) });
                    });
                }
            });
            var length = series.length ? series[0].data.length : 0, names = series.map(function (s) { return s.name; }).join();
            labels = labels || texts.filter(function (t) { return t.length === length && t.join() !== names; })[0] || (figure.dataset.labels || '').split('|');
            var max = Math.max.apply(null, [0].concat.apply([], series.map(function (s) { return s.data; })));
            var table = document.createElement('table'), head = table.createTHead().insertRow();
            [''].concat(series.map(function (s) { return s.name; })).forEach(function (name) { head.insertCell().textContent = name; });
            for (var i = 0; i < length; i++) {
                var tr = table.insertRow();
                tr.insertCell().textContent = labels[i] == null ? '' : labels[i];
                series.forEach(function (s) {
                    var cell = tr.insertCell(), bar = document.createElement('span');
                    bar.style.cssText = 'display:inline-block;height:.8em;margin-right:.3em;background:#59678c;width:' + (max ? 8 * s.data[i] / max : 0) + 'em';
                    cell.appendChild(bar); cell.appendChild(document.createTextNode(s.data[i]));
                });
            }
            if (series.length) figure.appendChild(table);
        });
    });
})();
