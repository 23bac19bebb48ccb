/*
 * Extracts the leading documentation of a Python script. This is the text of any # comments and
 * triple-quoted blocks (""" or ''') that come before the first code character. GetHeaderComment
 * first cuts out a signature block via RemoveSignatureCommentBlock. It then walks the text
 * character by character through the State machine, appending comment text to one buffer. Finally
 * it re-splits that buffer into trimmed, non-empty lines. Scanning ends at the first character
 * that is neither whitespace nor part of a comment opener.
 */
using System.Text;

namespace BrimeTor.Runner.Parsers
{
    public static class PythonHeaderCommentSeparator
    {
        /// <summary>
        /// The Candidate states count the opening quotes seen so far (one or two). The EndCandidate
        /// states count closing quotes inside a block, so one or two quotes inside a docstring are
        /// put back as text instead of ending it.
        /// </summary>
        private enum State
        {
            Default,
            SingleLineComment,
            QuoteCommentCandidate1,
            QuoteCommentCandidate2,
            QuoteComment,
            QuoteCommentEndCandidate1,
            QuoteCommentEndCandidate2,
            ApostropheCommentCandidate1,
            ApostropheCommentCandidate2,
            ApostropheComment,
            ApostropheCommentEndCandidate1,
            ApostropheCommentEndCandidate2,
        }

        public static string GetHeaderComment(string scriptContent)
        {
            // Must run before carriage returns are removed, because both signature markers are
            // matched with \r\n.
            scriptContent = RemoveSignatureCommentBlock(scriptContent);
            // Dropping \r leaves \n as the only line terminator for the state machine and the
            // final split, so CRLF and LF scripts yield the same lines.
            scriptContent = scriptContent.Replace("\r", string.Empty);
            StringBuilder headerCommentLines = new StringBuilder(scriptContent.Length);
            State state = State.Default;

            // Set by any character that cannot start or continue a comment; the loop ends right
            // after that character, which is never appended.
            bool codeFound = false;
            foreach (char ch in scriptContent)
            {
                switch (state)
                {
                    case State.Default:
                        if (char.IsWhiteSpace(ch))
                            break;

                        // In Default, '#' and quote characters only change state; the marker
                        // characters themselves are never copied to the output.
                        if (ch == '#')
                            state = State.SingleLineComment;
                        else if (ch == '"')
                            state = State.QuoteCommentCandidate1;
                        else if (ch == '\'')
                            state = State.ApostropheCommentCandidate1;
                        else
                            codeFound = true;

                        break;

                    // Text after '#' is copied up to and including the newline, which also returns
                    // the machine to Default so the next line is examined.
                    case State.SingleLineComment:
                        if (ch == '\n')
                            state = State.Default;
                        headerCommentLines.Append(ch);
                        break;

                    // A quote followed by anything but a second quote, e.g. "x", is an ordinary
                    // string literal and counts as code; likewise an empty "" followed by a
                    // non-quote is caught in Candidate2.
                    case State.QuoteCommentCandidate1:
                        if (ch == '"')
                            state = State.QuoteCommentCandidate2;
                        else
                            codeFound = true;
                        break;

                    case State.QuoteCommentCandidate2:
                        if (ch == '"')
                            state = State.QuoteComment;
                        else
                            codeFound = true;
                        break;

                    case State.QuoteComment:
                        if (ch == '"')
                            state = State.QuoteCommentEndCandidate1;
                        else
                            headerCommentLines.Append(ch);
                        break;

                    // A single quote inside a block was held back; if the next char is not a
                    // quote, both are re-emitted, so """a"b""" yields a"b.
                    case State.QuoteCommentEndCandidate1:
                        if (ch == '"')
                            state = State.QuoteCommentEndCandidate2;
                        else
                        {
                            state = State.QuoteComment;
                            headerCommentLines.Append('"');
                            headerCommentLines.Append(ch);
                        }
                        break;

                    // On the third closing quote a '\n' is appended, so the block's last line is
                    // not merged with whatever comment follows.
                    case State.QuoteCommentEndCandidate2:
                        if (ch == '"')
                        {
                            state = State.Default;
                            headerCommentLines.Append('\n');
                        }
                        else
                        {
                            state = State.QuoteComment;
                            headerCommentLines.Append("\"\"");
                            headerCommentLines.Append(ch);
                        }
                        break;

                    case State.ApostropheCommentCandidate1:
                        if (ch == '\'')
                            state = State.ApostropheCommentCandidate2;
                        else
                            codeFound = true;
                        break;

                    case State.ApostropheCommentCandidate2:
                        if (ch == '\'')
                            state = State.ApostropheComment;
                        else
                            codeFound = true;
                        break;

                    case State.ApostropheComment:
                        if (ch == '\'')
                            state = State.ApostropheCommentEndCandidate1;
                        else
                            headerCommentLines.Append(ch);
                        break;

                    case State.ApostropheCommentEndCandidate1:
                        if (ch == '\'')
                            state = State.ApostropheCommentEndCandidate2;
                        else
                        {
                            state = State.ApostropheComment;
                            headerCommentLines.Append('\'');
                            headerCommentLines.Append(ch);
                        }
                        break;

                    case State.ApostropheCommentEndCandidate2:
                        if (ch == '\'')
                        {
                            state = State.Default;
                            headerCommentLines.Append('\n');
                        }
                        else
                        {
                            state = State.ApostropheComment;
                            headerCommentLines.Append("''");
                            headerCommentLines.Append(ch);
                        }

                        break;
                }

                // Reaching the end of input while still inside a comment is allowed; whatever was
                // collected is still returned.
                if (codeFound)
                    break;
            }

            // Example: '# a\n"""  b  """\nimport x' collects ' a\n  b  \n', which splits and trims
            // to 'a' and 'b', each ended by Environment.NewLine from AppendLine. The builder is
            // reused for the output once its text has been copied out.
            var lines = headerCommentLines.ToString().Split('\n');
            headerCommentLines.Clear();

            foreach (var line in lines)
            {
                if (line.Trim() != string.Empty)
                    headerCommentLines.AppendLine(line.Trim());
            }

            return headerCommentLines.ToString();
        }

        /// <summary>
        /// Cuts the first signature block out of the script: everything from the header marker
        /// through the next closing triple quote and its CRLF is removed, and the text before and
        /// after is joined. If either marker is missing, the input is returned unchanged, so
        /// LF-only scripts are never altered here.
        /// </summary>
        private static string RemoveSignatureCommentBlock(string scriptBody)
        {
            // Remove content signature as first block of comment.
            // Since .NET can't handle a long list of signatures, we just cheat and break out once we find the start and end of that block.
            var signatureCommentBlockHead = "\"\"\"" + "\r" + "\n" + "Signed by Example Instruments Corp";
            var signatureCommentBlockEnd = "\"\"\"" + "\r" + "\n";

            var signatureCommentBlockHeadPos = scriptBody.IndexOf(signatureCommentBlockHead);
            if (signatureCommentBlockHeadPos == -1)
            {
                return scriptBody;
            }

            // The end search starts after the header, so the header's own opening triple quote is
            // not mistaken for the closing one.
            var signatureCommentBlockEndPos = scriptBody.IndexOf(signatureCommentBlockEnd, signatureCommentBlockHeadPos + signatureCommentBlockHead.Length);
            if (signatureCommentBlockEndPos == -1)
            {
                return scriptBody;
            }

            var strb = new StringBuilder(scriptBody.Length);
            strb.Append(scriptBody.Substring(0, signatureCommentBlockHeadPos));
            strb.Append(scriptBody.Substring(signatureCommentBlockEndPos + signatureCommentBlockEnd.Length));

            return strb.ToString();
        }
    }
}
