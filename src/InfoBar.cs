/*
 * Draws a one-line progress display that is redrawn in place on the console row where it was
 * created: a stage label, an overall gauge, a short counter and a per-step gauge, each gauge up to
 * 20 asterisks. Every update redraws the whole line and also writes it to the log.
 */
namespace MY
{
    public class InfoBar
    {
        private int _currentRow;
        private int _totalProgress;
        private int _singleProgress;

        public string _firstField { get; set; } = "...";
        public string _secondField { get; set; } = "0";

        public InfoBar()
        {
            _currentRow = Console.CursorTop;
            _totalProgress = 0;
            _singleProgress = 0;
            DrawBar();
        }

        public void UpdateTotalProgress(int newProgress)
        {
            // Capping at 20 keeps a gauge within its 20-character padded width.
            _totalProgress = Math.Min(newProgress, 20);
            DrawBar();
        }

        public void UpdateSingleProgress(int newProgress)
        {
            _singleProgress = Math.Min(newProgress, 20);
            DrawBar();
        }

        public void UpdateFirstField(string newText)
        {
            // Keeps the last 20 characters, with "..." in front when the text is longer.
            _firstField = newText.Tail(20);
            DrawBar();
        }

        public void UpdateSecondField(string newText)
        {
            _secondField = newText.Tail(20);
            DrawBar();
        }

        private void DrawBar()
        {

            string info = $"       |{_firstField.PadRight(20)} |{new string('*', _totalProgress).PadRight(20)}| {_secondField.PadRight(10)} |{new string('*', (_singleProgress)).PadRight(20)}|";

            if (!MyOptions.bSilent)
            {
                // Jumping back to the saved row overwrites the previous drawing instead of adding
                // new lines.
                Console.SetCursorPosition(0, _currentRow);
                Console.Write(info);
            }

            MyLog.Logger.Info(info);
        }
    }
}
