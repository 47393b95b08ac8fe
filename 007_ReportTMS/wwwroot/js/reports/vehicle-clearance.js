// The vehicle clearance page: mounts the header bar (__header.js) on Vue and fills the table of the
// chosen TableOpts from /Reports/VehicleClearanceData, posting the filter form with the page. Per
// vehicle balance: its columns and, as the Excel export pivots them, a pair per formula parameter
// (the destination, then the value; a registered warehouse's record wins); or the sums per region
// or warehouse. A new filter recomputes the balances (OnChangeFilter); paging reads them again.
var size = 50, form = $('#report-filter'), pager = $('.report-pager');
new Vue({ el: '#Header', mixins: [window.reportHeader] });

function text(value) {
    if (value === null || value === undefined) return '';
    return /^\d{4}-\d\d-\d\dT/.test(value) ? value.replace('T00:00:00', '').replace('T', ' ') : value;
}

function load(page, changed) {
    var table = $('table.vehicle-clearance').addClass('d-none').filter('[data-opts="' + $('#TableOpts').val() + '"]').removeClass('d-none');
    var columns = table.find('th[data-column]').map(function () { return $(this).data('column'); }).get();
    $.post('/Reports/VehicleClearanceData', form.serialize() + '&PageSize=' + size + '&PageNumber=' + page + '&OnChangeFilter=' + changed, function (data) {
        data = data || {};
        var rows = data.tableModel || data.tableList || [], parameters = [], body = table.find('tbody').empty();
        $.each(data.tableModel || [], function (i, vehicle) {
            $.each(vehicle.formulaList, function (j, record) {
                if (record.formulaParameterName && parameters.indexOf(record.formulaParameterName) < 0) parameters.push(record.formulaParameterName);
            });
        });
        table.find('th.parameter').remove();
        $.each(parameters, function (i, name) {
            table.find('thead tr').append($('<th class="parameter">').text(name + ' (' + table.data('warehouse') + ')'), $('<th class="parameter">').text(name));
        });
        $.each(rows, function (i, row) {
            var records = row.formulaList || [row], tr = $('<tr>');
            $.each(columns, function (j, column) { tr.append($('<td>').text(text(records[0][column]))); });
            $.each(parameters, function (j, name) {
                var found = records.filter(function (r) { return r.formulaParameterName === name; })
                    .sort(function (a, b) { return a.isRegisteredWarehouse - b.isRegisteredWarehouse; }).pop();
                tr.append($('<td>').text(found ? text(found.destinationName) : ''), $('<td>').text(found ? found.calculatedValue : ''));
            });
            body.append(tr);
        });
        $('.report-total').text(data.count || 0);
        $('.report-amount').text(data.totalClearanceAmount || data.totalAmount || '');
        pager.empty();
        for (var p = 1; p <= Math.ceil((data.count || 0) / size); p++) {
            $('<button type="button" class="btn btn-sm btn-light mr-1"></button>').text(p).toggleClass('active', p === page)
                .on('click', load.bind(null, p, false)).appendTo(pager);
        }
    });
}

form.on('report:reload', function () { load(1, true); });
$('#TableOpts').on('change', function () { load(1, true); });
load(1, true);
