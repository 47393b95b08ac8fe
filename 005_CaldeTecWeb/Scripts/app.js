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

    // A feed's items, bare or in Data/data
    function itemsOf(answer) {
        return Array.isArray(answer) ? answer : (answer.Data || answer.data || []);
    }

    // A feed item as [value, text, selected]; { Id, Value } items (the company feeds) carry the text in Value
    function entry(item) {
        var named = ['Text', 'text', 'name', 'Name', 'v2'].some(function (name) { return item[name] !== undefined; });
        return [String(first(item, named ? ['Value', 'id', 'Id', 'v1'] : ['Id', 'id'])), first(item, named ? ['Text', 'text', 'name', 'Name', 'v2'] : ['Value']),
            first(item, ['Selected', 'selected', 'isSelected', 'IsSelected'])];
    }

    // The select's options replaced by the feed's answer, and its change passed on to the selects that follow it
    function refill(select, url, body) {
        return post(url, body).then(function (answer) {
            select.options.length = 0;
            itemsOf(answer).forEach(function (item) {
                var e = entry(item);
                select.add(new Option(e[1], e[0], false, e[2]));
            });
            select.dispatchEvent(new Event('change'));
        });
    }

    // <select data-feed="url" data-selected="id" data-label="placeholder">: options from the feed's
    // [{ Value, Text, Selected }], [{ id, text|name, selected }], [{ Id, Name }] or [{ v1, v2 }], bare or in Data/data
    document.querySelectorAll('select[data-feed]').forEach(function (select) {
        var body = new URLSearchParams({ label: select.dataset.label || '', selectedId: select.dataset.selected || '0' });
        post(select.dataset.feed, body).then(function (answer) {
            itemsOf(answer).forEach(function (item) {
                var e = entry(item);
                select.add(new Option(e[1], e[0], false, e[2] || e[0] === select.dataset.selected));
            });
        });
    });

    // <select data-parent="parentId" data-parent-feed="url?...&parentParam=">: a dependent drop-down (country -> city -> town);
    // when the parent changes, its options are asked again from the feed with the parent's value appended (an empty
    // parent leaves only the select's first, empty option)
    document.querySelectorAll('select[data-parent]').forEach(function (select) {
        var parent = document.getElementById(select.dataset.parent), empty = select.options[0] && !select.options[0].value ? select.options[0] : new Option('', '');
        parent.addEventListener('change', function () {
            if (parent.value) return refill(select, select.dataset.parentFeed + encodeURIComponent(parent.value));
            select.options.length = 0;
            select.add(empty);
            select.dispatchEvent(new Event('change'));
        });
    });

    // <div data-parent="parentId" data-parent-html="url?...&parentParam=">: when the parent changes, the HTML the feed
    // answers for the parent's value in its Message (the sub-loading drop-downs of a loading type)
    document.querySelectorAll('[data-parent-html]').forEach(function (part) {
        var parent = document.getElementById(part.dataset.parent);
        parent.addEventListener('change', function () {
            part.innerHTML = '';
            if (parent.value) post(part.dataset.parentHtml + encodeURIComponent(parent.value)).then(function (answer) { if (answer.Success) part.innerHTML = answer.Message; });
        });
    });

    // <form data-quick-create="targetId" data-refeed="url"> posts by fetch to a quick-create action ({ result, title, id })
    // and shows its title in the form's <output>; on success the target select gets the entries of the refeed it lacks
    // and the new id chosen, or the target filter form is submitted again (its grid reloads)
    document.querySelectorAll('form[data-quick-create]').forEach(function (form) {
        form.addEventListener('submit', function (e) {
            e.preventDefault();
            post(form.action, new URLSearchParams(new FormData(form))).then(function (answer) {
                var target = document.getElementById(form.dataset.quickCreate);
                form.querySelector('output').textContent = answer.title || '';
                if (!answer.result) return;
                form.reset();
                if (target.tagName !== 'SELECT') return target.dispatchEvent(new Event('submit'));
                post(form.dataset.refeed, new URLSearchParams({ selectedId: answer.id })).then(function (feed) {
                    itemsOf(feed).map(entry).forEach(function (e) {
                        if (!Array.prototype.some.call(target.options, function (o) { return o.value === e[0]; })) target.add(new Option(e[1], e[0]));
                    });
                    target.value = String(answer.id);
                });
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

    // A grid cell's text: MVC's JsonResult writes a DateTime as "/Date(milliseconds)/", shown as dd.MM.yyyy HH:mm
    function cellText(value) {
        var date = /^\/Date\((-?\d+)\)\/$/.exec(value);
        if (!date) return value == null ? '' : value;
        var d = new Date(parseInt(date[1], 10)), two = function (n) { return ('0' + n).slice(-2); };
        return two(d.getDate()) + '.' + two(d.getMonth() + 1) + '.' + d.getFullYear() + ' ' + two(d.getHours()) + ':' + two(d.getMinutes());
    }

    // <table data-grid="url" data-filter="formId" data-size="10"> with <th data-field="Member"> columns (written as
    // text, or as HTML where the th has data-html) and optional data-edit="url prefix" / data-delete="url" for the row links
    document.querySelectorAll('table[data-grid]').forEach(function (table) {
        var state = { page: 1, size: parseInt(table.dataset.size || '10', 10), orderBy: '' };
        var columns = Array.prototype.slice.call(table.querySelectorAll('th[data-field]'));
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
                columns.forEach(function (th) { tr.insertCell()[th.hasAttribute('data-html') ? 'innerHTML' : 'textContent'] = cellText(row[th.dataset.field]); });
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

    // The layout's header: the company's credit (UserManagement/GetCurrentCredit), the unread-message count
    // (GetCurrentNotificationCount), and the lists of new messages and of notifications (UserMessage/GetUserMessages,
    // GetUserNotifications) with their hide buttons (HideNotification, HideAllNotification); a hide reloads all four.
    var credit = document.getElementById('header-credit');
    if (credit) (function () {
        var count = document.getElementById('header-count');
        var lists = [document.getElementById('header-messages'), document.getElementById('header-notifications')];

        function load() {
            post(credit.dataset.url).then(function (answer) { credit.querySelector('b').textContent = answer.currentAmount; });
            post(count.dataset.url).then(function (answer) { count.querySelector('b').textContent = answer.count; });
            lists.forEach(function (list) {
                post(list.dataset.url).then(function (answer) { list.innerHTML = answer.Count > 0 ? answer.PartialView : ''; });
            });
        }

        lists.forEach(function (list) {
            list.addEventListener('click', function (e) {
                var one = e.target.closest('button[data-hide]'), all = e.target.closest('button[data-hide-all]');
                if (one) post(list.dataset.hide, new URLSearchParams({ id: one.dataset.hide })).then(load);
                if (all) post(list.dataset.hideAll).then(load);
            });
        });
        load();
    })();

    // <div class="driver-user" data-select="selectId" data-info data-insert data-feed> (UserManagement/_DriverUser): the chosen
    // driver's details (GetDriverInfo), and a new driver user (InsertDriverUser) that the drop-down then gets from the feed
    document.querySelectorAll('div.driver-user').forEach(function (box) {
        var select = document.getElementById(box.dataset.select);
        function info() {
            var output = box.querySelector('.driver-info');
            output.textContent = '';
            if (!select.value || select.value === '0') return;
            post(box.dataset.info, new URLSearchParams({ userid: select.value })).then(function (answer) {
                var d = answer.driverModel;
                output.textContent = answer.success ? [d.FirstName + ' ' + d.LastName, d.IDNumber, d.MobilePhone, d.LicenceNumber, d.LicenceType, d.SRCType].filter(Boolean).join(' · ') : answer.message;
            });
        }
        select.addEventListener('change', info);
        box.querySelector('.driver-insert').addEventListener('click', function () {
            var body = new URLSearchParams();
            box.querySelectorAll('[data-name]').forEach(function (input) { body.append(input.dataset.name, input.value); });
            post(box.dataset.insert, body).then(function (answer) {
                box.querySelector('.driver-message').textContent = answer.message;
                if (!answer.success) return;
                return post(box.dataset.feed, new URLSearchParams({ label: '', selectedId: answer.userId })).then(function (drivers) {
                    drivers.filter(function (d) { return d.selected; }).forEach(function (d) { select.add(new Option(d.text, d.id, false, true)); });
                    info();
                });
            });
        });
        info();
    });
})();
