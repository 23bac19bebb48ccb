/*
 * Turns messages from the Rendario log reader into CallRecord and SubsystemRecord objects and
 * appends them to the shared RecordCollection. Files are added one at a time, and each gets a
 * reader filter built from the entity ID pattern. Parse then freezes the file set and parses
 * everything the reader holds. Refresh, called from the Updater's background thread, re-reads the
 * reader and parses from just past the last parsed message, or everything when that message cannot
 * be located. Close empties the records and releases the files so new ones can be added; Dispose
 * releases the files still open and then the reader.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    internal class LogFileProcessor : IRefreshable
    {
        /// <summary>
        /// Group 3 is the session id such as "MV:618604:10" or, with its random hex tail,
        /// "MV:618604:10:0A1B...", group 5 the optional trailing call number; the "S:" or "C:"
        /// prefix is optional.
        /// </summary>
        private const string EntityIdPattern = @"((S|C):)?([a-zA-Z]{2}:\d{6}:\d{2,}(?::[0-9A-F]{32})?)(:(\d+))?"; //e.g. (C:)MV:618604:10:63:1
        private const int SessionIdGroupIndex = 3; //as in entity
        private const int CallIdGroupIndex = 5; //as in entity
        private readonly Rendario.Infra.LogReader.LogFileReader reader;
        private readonly RecordCollection records;
        private readonly System.Text.RegularExpressions.Regex entityIdRegex;
        /// <summary>
        /// Reader ID and timestamp of the newest message handled so far; it is (0,
        /// DateTime.MinValue) before the first Parse and after Close. Refresh compares against it
        /// to skip unchanged reads and to find where the new messages begin.
        /// </summary>
        private RecordIdentifier lastParsedMessage;
        private bool disposed;
        /// <summary>
        /// Wrappers for the files added since the last Close. ParseLogRecords matches each message
        /// to its wrapper by LogFile reference.
        /// </summary>
        private readonly System.Collections.Generic.List<OrcDiagnosticsFile> odFiles;
        /// <summary>
        /// Set by Parse; while set, AddFile throws and Refresh does its work. Close clears it when
        /// it releases at least one file.
        /// </summary>
        private bool frozen;
        //applied Orc record types
        private readonly string[] RecordTypes =
        {
            "STATE", //OSF subsystem state record
            "ERR", //OSF subsystem error record
            "CALL"
        };

        public LogFileProcessor(RecordCollection records)
        {
            this.records = records;
            disposed = false;
            frozen = false;
            odFiles = new System.Collections.Generic.List<OrcDiagnosticsFile>();
            reader = new Rendario.Infra.LogReader.LogFileReader();
            entityIdRegex = new System.Text.RegularExpressions.Regex(EntityIdPattern);
            lastParsedMessage = new RecordIdentifier(0, System.DateTime.MinValue);
        }

        /// <summary>
        /// Opens the file in the shared reader, wraps it and gives it the entity ID filter. It
        /// throws once Parse has run, so adding more files requires Close first.
        /// </summary>
        public void AddFile(string filePath)
        {
            if (frozen)
            {
                throw new System.Exception("It is not possible to add files once they were parsed.");
            }

            Rendario.Infra.LogReader.LogFile logFile = reader.Open(filePath);
            var odFile = new OrcDiagnosticsFile(logFile);
            odFiles.Add(odFile);
            SetReaderFilter(logFile);
        }

        public void Parse()
        {
            // Freezing first blocks further AddFile calls and lets the Updater's Refresh calls
            // start working.
            frozen = true;
            //first refresh will process whole log file
            int zero = 0;
            // Refresh(0, 0) pulls the contents of the added files into the reader before
            // NumOfMessages is read.
            Rendario.Infra.LogReader.LogFileReader.RefreshResult refreshResult = reader.Refresh(zero, zero);

            //update ID of last parsed message
            int endIndex = reader.NumOfMessages;
            // Needs at least one message, so it is skipped when the reader holds none.
            if (endIndex > 0)
            {
                // The last message becomes the marker that later Refresh calls resume from.
                Rendario.Infra.LogReader.LogMessage lastParsedLogMessage = reader.GetMessage(endIndex - 1);
                lastParsedMessage = new RecordIdentifier(lastParsedLogMessage.MessageID, lastParsedLogMessage.DateTime);
            }

            //full parsing
            ParseLogRecords(0, endIndex);
        }

        /// <summary>
        /// Empties the collection first, which raises both change events, then invalidates each
        /// file and closes it in the reader. It throws InvalidOperationException when it meets a
        /// wrapper that was already invalidated.
        /// </summary>
        public void Close()
        {
            records.RemoveAllRecords();
            foreach (OrcDiagnosticsFile odFile in odFiles)
            {
                frozen = false;
                if (odFile.IsValid == false)
                {
                    throw new System.InvalidOperationException("File was already closed.");
                }
                odFile.Invalidate();
                reader.Close(odFile.LogFile);
            }
            odFiles.Clear();
            lastParsedMessage = new RecordIdentifier(0, System.DateTime.MinValue);
        }
    
        /// <summary>
        /// Closes only the files that Close has not already released, then the reader. A second
        /// call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;

            foreach (OrcDiagnosticsFile odFile in odFiles)
            {
                if (odFile.IsValid)
                {
                    reader.Close(odFile.LogFile);
                }
            }
            reader.Dispose();
        }

        /// <summary>
        /// Does nothing until Parse has run. It re-reads the reader and returns early when the
        /// reader is empty or its last message still equals lastParsedMessage. Otherwise it picks
        /// one of three cases to decide where parsing starts.
        /// </summary>
        public void Refresh()
        {
            if (!frozen)
            {
                return;
            }

            //this will just update the in-memory storage in the reader
            Rendario.Infra.LogReader.LogFileReader.RefreshResult refreshResult = reader.Refresh(0, 0);
            if (refreshResult.NumOfMessages <= 0)
            {
                return;
            }

            ulong lastIndexId = reader.GetMessage(refreshResult.NumOfMessages - 1).MessageID;
            System.DateTime lastIndexDt = reader.GetMessage(refreshResult.NumOfMessages - 1).DateTime;
            var refreshedIdentifier = new RecordIdentifier(lastIndexId, lastIndexDt);
            // A matching ID and timestamp on the last message means nothing was appended since the
            // previous pass.
            if (lastParsedMessage.Equals(refreshedIdentifier))
            {
                //don't parse again if log files has no new messages since last parsing
                return;
            }
            
            //Parse messages
            Rendario.Infra.LogReader.LogMessage whatsLastFileIndexMessage = reader.GetMessage(0);

            // The marker only advances inside this branch. When GetMessage(0) reports IsNull,
            // nothing is parsed and the next pass makes the same comparison again.
            if (!whatsLastFileIndexMessage.IsNull)
            {
                // If even the oldest message in the reader is newer than the marker, the last
                // parsed message is no longer there. Example: marker time 10:00 and first message
                // 10:05, so parsing covers index 0 up to NumOfMessages.
                if (whatsLastFileIndexMessage.DateTime > lastParsedMessage.DateTime)
                {
                    //case 1. = all messages are new - parse generally with same approach as at beginning
                    ParseLogRecords(0, reader.NumOfMessages);
                }
                else
                {
                    //case 2, 3.
                    int idOfLastParsedMessage = GetIndexOfLastParsedMessage(0, reader.NumOfMessages - 1); //binary search
                    // -1 means no message with the marker's timestamp was found.
                    if (idOfLastParsedMessage == -1)
                    {
                        //case 2. = all messages are new, find first new message from new index
                        ParseLogRecords(0, reader.NumOfMessages);
                    }
                    else
                    {
                        //case 3. = some messages are new, find first new message from last parsed index
                        ParseLogRecords(idOfLastParsedMessage + 1, reader.NumOfMessages);
                    }
                }
                // The next pass starts from the last message seen by this pass's reader refresh.
                lastParsedMessage = refreshedIdentifier;
            }
        }

        /// <summary>
        /// Takes the reader's current FilterSpec, gives this file's entry a MessageTextFilter built
        /// from EntityIdPattern as its application-message filter, and writes the spec back with
        /// SetFilter.
        /// </summary>
        private void SetReaderFilter(Rendario.Infra.LogReader.LogFile logFile)
        {
            var idRegexxFilter = new Rendario.Infra.LogReader.MessageTextFilter(EntityIdPattern, false, true,
                Rendario.Infra.LogReader.FilterType.IncludeAll);
            Rendario.Infra.LogReader.FilterSpec filterSpec = reader.Filter;
            filterSpec[logFile].ApplicationMsgFilter = idRegexxFilter;
            reader.SetFilter(filterSpec);
        }

        /// <summary>
        /// Recursive binary search by timestamp over reader indices from leftBoundary to
        /// rightBoundary, so it depends on the reader ordering messages by ascending time. On a
        /// timestamp hit it scans the neighbours with the same time for the marker's ID. Example:
        /// times [10, 20, 20, 20, 30] with the marker at time 20 holding the ID of index 3. The
        /// middle index 2 matches by time. The left scan checks index 1 and stops at index 0 (time
        /// 10). The right scan finds the ID at index 3, so parsing resumes at index 4.
        /// </summary>
        private int GetIndexOfLastParsedMessage(int leftBoundary, int rightBoundary)
        {
            // An empty range means the marker's timestamp is not present.
            if (leftBoundary > rightBoundary)
            {
                return -1;
            }

            int currentBoundary = (leftBoundary + rightBoundary) / 2;
            System.DateTime currentPointer = reader.GetMessage(currentBoundary).DateTime;
            if (lastParsedMessage.DateTime == currentPointer)
            {
                //2nd state - messages with same timestamp as last parsed
                //seek through same timestamped messages
                //before middle
                int before = currentBoundary - 1;
                // Walks left while timestamps match; it stops at the first differing time or at
                // index 0.
                for (; before >= 0 && reader.GetMessage(before).DateTime == lastParsedMessage.DateTime; before--)
                {
                    if (reader.GetMessage(before).MessageID == lastParsedMessage.Id)
                    {
                        return before;
                    }
                }
                //after middle
                int after = currentBoundary + 1;
                for (; after < reader.NumOfMessages && reader.GetMessage(after).DateTime == lastParsedMessage.DateTime; after++)
                {
                    if (reader.GetMessage(after).MessageID == lastParsedMessage.Id)
                    {
                        return after;
                    }
                }

                // When no same-time neighbour carries the marker's ID, the middle index itself is
                // returned and parsing resumes just after it.
                return currentBoundary;
            }
            else if (lastParsedMessage.DateTime < currentPointer)
            {
                //1st state - search occured in right side and pointer is in left
                return GetIndexOfLastParsedMessage(leftBoundary, currentBoundary - 1);
            }
            else
            {
                //3rd state - search occured in left side and pointer is in right
                return GetIndexOfLastParsedMessage(currentBoundary + 1, rightBoundary);
            }
        }

        /// <summary>
        /// Parses reader indices from startIndex up to, but not including, endIndex. The results go
        /// in as two batches, so each call raises both change events once, even when nothing
        /// matched. A message is used only when its first space-delimited word is STATE, ERR or
        /// CALL; other messages, and messages without a space, are skipped.
        /// </summary>
        private void ParseLogRecords(int startIndex, int endIndex)
        {
            var callRecords = new System.Collections.Generic.List<CallRecord>();
            var subsystemRecords = new System.Collections.Generic.List<SubsystemRecord>();
            for (int i = startIndex; i < endIndex; i++)
            {
                Rendario.Infra.LogReader.LogMessage logMsg = reader.GetMessage(i);

                // When no entity ID is found, Groups[...].Value yields String.Empty, so the
                // session and call IDs stay empty.
                System.Text.RegularExpressions.Match match = entityIdRegex.Match(logMsg.Message);

                int firstSpaceIndex = logMsg.Message.IndexOf(" ");
                if (firstSpaceIndex != -1)
                {

                    string recordType = logMsg.Message.Substring(0, firstSpaceIndex);
                    if (System.Linq.Enumerable.Contains(RecordTypes, recordType))
                    {
                        //parse things common for all record types
                        string sessionId = match.Groups[SessionIdGroupIndex].Value;
                        string communicationSide = ParseCommunicationSide(logMsg, out int offset); //offset, because subsystems does not contain call id
                        string message = ParseMessage(logMsg);
                        ulong messageId = logMsg.MessageID;
                        // Looks up the wrapper whose LogFile is this message's file, or null if
                        // none matches.
                        OrcDiagnosticsFile odFile = System.Linq.Enumerable.FirstOrDefault(odFiles, od => od.LogFile == logMsg.File);

                        if (recordType == "CALL")
                        {
                            string callId = match.Groups[CallIdGroupIndex].Value;
                            string operation = ParseCallOperation(logMsg);
                            var callRecord = new CallRecord(messageId, sessionId, logMsg.DateTime, communicationSide,
                                message, odFile, callId, operation);
                            callRecords.Add(callRecord);
                        }
                        else if (recordType == "STATE" || recordType == "ERR")
                        {
                            string subsystemType = ParseSubsystemType(logMsg, offset);
                            var subsystemRecord = new SubsystemRecord(messageId, sessionId, logMsg.DateTime,
                                communicationSide, message, odFile, subsystemType, recordType);
                            if (recordType == "STATE")
                            {
                                // Only STATE records get OldState, Transition and NewState; ERR
                                // records keep them empty.
                                FillStatesInRecord(ref subsystemRecord);
                            }
                            subsystemRecords.Add(subsystemRecord);
                        }
                        else
                        {
                            throw new System.Exception("Messages are not in the desired format.");
                        }
                    }
                }
            }
            records.AddCallRecords(callRecords);
            records.AddSubsystemRecords(subsystemRecords);
        }

        /// <summary>
        /// Takes the four characters that start two past the first "@", which skips "@ ". The
        /// offset is set five past that start, skipping those four characters and one separator.
        /// Example: "... @ CLNT Foo[..." gives "CLNT" and an offset pointing at "F".
        /// </summary>
        private string ParseCommunicationSide(Rendario.Infra.LogReader.LogMessage logMsg, out int offset)
        {
            int charsBeforeCommunicationSide = logMsg.Message.IndexOf("@") + 2;
            string communicationSide =
                logMsg.Message.Substring(charsBeforeCommunicationSide, 4);
            offset = charsBeforeCommunicationSide + 5;
            return communicationSide;
        }

        /// <summary>
        /// Without a " - " in the message, IndexOf returns -1, so the text from index 2 onward is
        /// returned.
        /// </summary>
        private string ParseMessage(Rendario.Infra.LogReader.LogMessage logMsg)
        {
            int charsBeforeMessage = logMsg.Message.IndexOf(" - ") + 3;
            return logMsg.Message.Substring(charsBeforeMessage);
        }

        /// <summary>
        /// Example: in "CALL [x] Foo @ CLNT", "]" is at index 7, so the start is 9; " @ " is at
        /// index 12, so the length is 3 and the result is "Foo".
        /// </summary>
        private string ParseCallOperation(Rendario.Infra.LogReader.LogMessage logMsg)
        {
            int charsBeforeOperationName = logMsg.Message.IndexOf("]") + 2;
            int charsAfterOperationName = logMsg.Message.IndexOf(" @ ");
            return logMsg.Message.Substring(charsBeforeOperationName, charsAfterOperationName - charsBeforeOperationName);
        }

        /// <summary>
        /// Returns the text from offset, as set by ParseCommunicationSide, up to the first "[" in
        /// the whole message.
        /// </summary>
        private string ParseSubsystemType(Rendario.Infra.LogReader.LogMessage logMsg, int offset)
        {
            return logMsg.Message.Substring(offset, logMsg.Message.IndexOf("[") - offset);
        }

        /// <summary>
        /// Splits a message of the form "Old --Transition--&gt; New". Example: "Idle --start--&gt;
        /// Running": " --" at index 4 gives OldState "Idle". The transition runs from index 7 up to
        /// "--&gt; " at index 12, giving "start". NewState is the text from index 16, "Running".
        /// </summary>
        private void FillStatesInRecord(ref SubsystemRecord subsystemRecord)
        {
            int firstInfixCluster = subsystemRecord.Message.IndexOf(" --");
            subsystemRecord.OldState = subsystemRecord.Message.Substring(0, firstInfixCluster);
            firstInfixCluster += 3;
            int secondInfixCluster = subsystemRecord.Message.IndexOf("--> ");
            subsystemRecord.Transition = subsystemRecord.Message.Substring(firstInfixCluster, secondInfixCluster - firstInfixCluster);
            subsystemRecord.NewState = subsystemRecord.Message.Substring(secondInfixCluster + 4);
        }
    }
}
