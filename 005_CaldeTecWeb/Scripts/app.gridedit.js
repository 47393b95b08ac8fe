// Inline add/edit rows for the grid-CRUD lists (Insert/Update endpoints), beside app.js:
// <form data-gridedit="tableId" data-insert="url" data-update="url"> holds a hidden Id and inputs named as the
// table's <th data-field> columns; the table's data-edit="#" row links fill the form from their row. The form posts
// to the update endpoint when Id is set, else to the insert one, then the page reloads with the grid and its notices;
// the ModelState errors that GridAction puts into the grid JSON are shown beside their fields instead, and the message
// of a JSON answer { Success: false, Message } in the form (an answer other than JSON, e.g. the controller's
// "already exists" text, is shown as it is).
// A <button data-post> in a grid's filter form (e.g. name="exportexcel-all") posts that form for real.
// A <form data-json> posts by fetch (with the button pressed) to a JSON action and shows the answer in its <output>,
// or in the <output form="id"> outside it where the answer holds a form of its own (the message of a JSON answer, and
// a partial view's HTML that the answer carries, are shown as HTML); so does a <button data-json formaction="url"> of any form.
// An <input type="hidden" data-copy-of="Name"> takes the value of its form's field Name when the form is submitted.
(function () {
    document.addEventListener('submit', function (e) {
        e.target.querySelectorAll('input[data-copy-of]').forEach(function (input) { input.value = e.target.elements[input.dataset.copyOf].value; });
    }, true);

    document.querySelectorAll('form[data-gridedit]').forEach(function (form) {
        var table = document.getElementById(form.dataset.gridedit);
        var fields = Array.prototype.map.call(table.querySelectorAll('th[data-field]'), function (th) { return th.dataset.field; });
        table.addEventListener('click', function (e) {
            var link = e.target.closest('a[href^="#"]');
            if (!link) return;
            e.preventDefault();
            var cells = link.closest('tr').cells;
            form.elements.Id.value = link.getAttribute('href').substring(1);
            fields.forEach(function (field, i) {
                var input = form.elements[field];
                if (!input) return;
                if (input.type === 'checkbox') input.checked = cells[i].textContent === 'true';
                else input.value = cells[i].textContent;
            });
        });
        form.addEventListener('reset', function () { setTimeout(function () { form.elements.Id.value = '0'; }); });
        form.addEventListener('submit', function (e) {
            e.preventDefault();
            var url = form.elements.Id.value !== '0' ? form.dataset.update : form.dataset.insert;
            fetch(url, { method: 'POST', body: new URLSearchParams(new FormData(form)), credentials: 'same-origin', headers: { 'X-Requested-With': 'XMLHttpRequest' } })
                .then(function (r) {
                    if (!(r.ok && (r.headers.get('Content-Type') || '').indexOf('json') >= 0))
                        return r.text().then(function (text) { alert(r.ok ? text : r.status + ' ' + r.statusText); });
                    return r.json().then(function (model) {
                        var errors = model.ModelState || {};
                        if (model.Success === false || model.success === false) errors = { '': [model.Message || model.message] };
                        form.querySelectorAll('.field-validation-error').forEach(function (span) { span.remove(); });
                        if (!Object.keys(errors).length) return location.reload();
                        Object.keys(errors).forEach(function (key) {
                            var input = form.elements[key.split('.').pop()];
                            var span = document.createElement('span');
                            span.className = 'field-validation-error'; span.textContent = errors[key].join(' ');
                            ((input && input.parentNode) || form).appendChild(span);
                        });
                    });
                });
        });
    });

    document.addEventListener('submit', function (e) {
        var form = e.target, button = e.submitter;
        if (!form.matches('form[data-json]') && !(button && button.matches('button[data-json]'))) return;
        e.preventDefault();
        fetch(button && button.hasAttribute('formaction') ? button.formAction : form.action, { method: 'POST', body: new URLSearchParams(new FormData(form, e.submitter)), credentials: 'same-origin', headers: { 'X-Requested-With': 'XMLHttpRequest' } })
            .then(function (r) { return r.text(); })
            .then(function (text) {
                var output = form.querySelector('output') || document.querySelector('output[form="' + form.id + '"]');
                output.textContent = text;
                try {
                    var data = JSON.parse(text), message = data.Message || data.message || data.errorMessage || data.Error || data.info;
                    if (message && typeof message === 'string') output.innerHTML = message;
                    Object.keys(data).forEach(function (key) { if (typeof data[key] === 'string' && data[key].trim().charAt(0) === '<') output.innerHTML = data[key]; });
                } catch (x) { }
            });
    });

    document.querySelectorAll('button[data-post]').forEach(function (button) {
        button.addEventListener('click', function (e) {
            e.preventDefault();
            var input = document.createElement('input');
            input.type = 'hidden'; input.name = button.name; input.value = button.value || 'true';
            button.form.appendChild(input);
            HTMLFormElement.prototype.submit.call(button.form);
            button.form.removeChild(input);
        });
    });
})();
