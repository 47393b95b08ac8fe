// Paged report grids: a table with data-url gets its rows by posting the filter form with
// PageSize and PageNumber; the heading cells name the JSON properties (data-column) and the
// table's data-total the row count for the pager (without it, a full page offers the next one).
// A filter form marked data-ajax reloads the grids instead of posting, except for the buttons
// with their own formaction (Excel).
$(function () {
    $('#report-filter[data-ajax]').on('submit', function (e) {
        if (e.originalEvent && e.originalEvent.submitter && $(e.originalEvent.submitter).attr('formaction')) return;
        e.preventDefault();
        $(this).trigger('report:reload');
    });
    $('table[data-url]').each(function () {
        var table = $(this), form = $('#report-filter'), size = 50, total = +table.data('total');
        var columns = table.find('th').map(function () { return $(this).data('column'); }).get();
        var pager = $('<div class="report-pager"></div>').insertAfter(table);
        function text(value) {
            if (value === null || value === undefined) return '';
            return /^\d{4}-\d\d-\d\dT/.test(value) ? value.replace('T00:00:00', '').replace('T', ' ') : value;
        }
        function load(page) {
            $.post(table.data('url'), form.serialize() + '&PageSize=' + size + '&PageNumber=' + page, function (rows) {
                var body = table.find('tbody').empty();
                $.each(rows, function (i, row) {
                    var tr = $('<tr>');
                    $.each(columns, function (j, column) { tr.append($('<td>').text(text(row[column]))); });
                    body.append(tr);
                });
                pager.empty();
                var pages = isNaN(total) ? page + (rows.length === size ? 1 : 0) : Math.ceil(total / size);
                for (var p = 1; p <= pages; p++) {
                    $('<button type="button" class="btn btn-sm btn-light mr-1"></button>').text(p).toggleClass('active', p === page)
                        .on('click', load.bind(null, p)).appendTo(pager);
                }
            });
        }
        form.on('report:reload', function () { load(1); });
        load(1);
    });
});
