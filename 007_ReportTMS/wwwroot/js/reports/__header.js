// The Vue model of a report page's header bar (#Header, mixed in by the page's script): the period
// choice (periods.date: the last twelve months; choosing one fills the filter form's StartDate and
// EndDate and reloads the report), the text of the form's range (form.dateFrom) and the date box,
// which opens the start date. The header's other lists (week, trip status, priority) have no filter
// of the report behind them and stay empty.
window.reportHeader = {
    data: function () {
        var lang = document.documentElement.lang || undefined, today = new Date(), date = {};
        for (var i = 1; i <= 12; i++) {
            var first = new Date(today.getFullYear(), today.getMonth() - i + 1, 1);
            date[i] = { text: first.toLocaleDateString(lang, { month: 'long', year: 'numeric' }), from: first, to: new Date(first.getFullYear(), first.getMonth() + 1, 0) };
        }
        return { period: { dateRange: 0 }, periods: { date: date, week: [], tripStatus: [], priority: [] }, form: { dateFrom: { text: '' } } };
    },
    mounted: function () {
        this.form.dateFrom.text = $('#StartDate').val() + ' - ' + $('#EndDate').val();
    },
    watch: {
        'period.dateRange': function (index) {
            var range = this.periods.date[index], lang = document.documentElement.lang || undefined;
            if (!range) return;
            $('#StartDate').val(range.from.toLocaleDateString(lang));
            $('#EndDate').val(range.to.toLocaleDateString(lang));
            this.form.dateFrom.text = $('#StartDate').val() + ' - ' + $('#EndDate').val();
            $('#report-filter').trigger('report:reload');
        }
    },
    methods: {
        showDatePicker: function () {
            $('#StartDate').focus();
        },
        // 'diff': whether the box shows the range from the start to the end date
        initDateValue: function (kind) {
            return kind === 'diff' && this.form.dateFrom.text.trim() !== '-';
        }
    }
};
