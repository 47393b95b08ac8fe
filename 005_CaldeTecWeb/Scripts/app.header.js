// The layout's header, beside app.js: the company's credit (UserManagement/GetCurrentCredit), the unread-message count
// (GetCurrentNotificationCount), and the lists of new messages and of notifications (UserMessage/GetUserMessages,
// GetUserNotifications) with their hide buttons (HideNotification, HideAllNotification); a hide reloads all four.
(function () {
    var credit = document.getElementById('header-credit');
    if (!credit) return;
    var count = document.getElementById('header-count');
    var lists = [document.getElementById('header-messages'), document.getElementById('header-notifications')];

    function post(url, body) {
        return fetch(url, { method: 'POST', body: body, credentials: 'same-origin', headers: { 'X-Requested-With': 'XMLHttpRequest' } })
            .then(function (r) { return r.json(); });
    }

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
