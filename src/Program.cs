/*
 * Reads tab-delimited lines from the Clipboard, turns each line into tab-separated pairs of
 * neighbouring fields, and writes those pairs back to the Clipboard. Main does all the work and
 * uses the helpers to report the outcome in a message box. Every input check routes through
 * ShowUsageErrorAndExit, which ends the process, so later code in Main runs only on valid input.
 */
using System;
using System.Windows.Forms;

namespace RecombineRows4
{
    class Program
    {
        static readonly string UsageMessage = "To use this program, copy one or more lines of tab-delimited text to the Clipboard.  For example, the copied lines might look like this, where the spaces shown here are actually tabs:\r\n" +
            "\r\n" +
            "A B C\r\n" +
            "D E F G\r\n" +
            "\r\n" +
            "The program will recombine the text, create a new set of lines, and copy the new set to the Clipboard.  In the above example, the following lines will get copied to the Clipboard:\r\n" +
            "\r\n" +
            "A B\r\n" +
            "B C\r\n" +
            "D E\r\n" +
            "E F\r\n" +
            "F G\r\n";

        /// <summary>
        /// Windows Forms Clipboard calls require a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (!Clipboard.ContainsText())
            {
                ShowUsageErrorAndExit("The Clipboard does not contain text.");
            }

            string clipboardText = Clipboard.GetText();
            // Splitting on both CR and LF with RemoveEmptyEntries drops blank lines and CRLF gaps,
            // so "A\tB\r\n\r\nC\tD" yields two lines.
            string[] lines = clipboardText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int lineCount = lines.Length;

            if (lineCount < 1)
            {
                ShowUsageErrorAndExit("The Clipboard must contain at least one line of tab-delimited text.");
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int lineNum = 0; lineNum < lineCount; lineNum++)
            {
                string line = lines[lineNum];

                // Empty pieces are dropped, so consecutive tabs collapse: "A\t\tB" gives just A
                // and B.
                string[] pieces = line.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int pieceCount = pieces.Length;

                if (pieceCount < 2)
                {
                    ShowUsageErrorAndExit(
                        $"The following line does not contain at least two pieces of tab-delimited text:\r\n\r\n\"{line}\"");
                }

                // A line of n pieces yields n-1 pairs; "D E F G" gives D E, E F, F G.
                for (int pieceNum = 0; pieceNum < pieceCount - 1; pieceNum++)
                {
                    sb.AppendLine(pieces[pieceNum] + '\t' + pieces[pieceNum + 1]);
                }
            }

            Clipboard.SetText(sb.ToString());

            ShowInformationMessage("The results have been copied to the Clipboard.");
        }

        static void ShowUsageErrorAndExit(string errorDetails)
        {
            ShowErrorMessageAndExit($"{errorDetails}\r\n\r\n{UsageMessage}");
        }

        static void ShowErrorMessageAndExit(string errorMessage)
        {
            ShowMessage(errorMessage, MessageBoxIcon.Warning);
            // Exiting here is why Main needs no return after its error calls.
            Environment.Exit(1);
        }

        static void ShowInformationMessage(string informationMessage)
        {
            ShowMessage(informationMessage, MessageBoxIcon.Information);
        }

        static void ShowMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, "Recombine Rows", MessageBoxButtons.OK, icon);
        }
    }
}
