using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Evdania.Email
{
    /// <summary>
    /// Simple MAPI: sammelt Empfänger und Anhänge und übergibt die Nachricht mit MAPISendMail an den Standard-E-Mail-Client.
    /// </summary>
    public class MAPI
    {
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;
        private const int SUCCESS_SUCCESS = 0;
        private const int MAPI_USER_ABORT = 1;

        private readonly List<string> m_recipientsTo = new List<string>();
        private readonly List<string> m_attachments = new List<string>();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int ulReserved;
            public string lpszSubject;
            public string lpszNoteText;
            public string lpszMessageType;
            public string lpszDateReceived;
            public string lpszConversationID;
            public int flFlags;
            public IntPtr lpOriginator;
            public int nRecipCount;
            public IntPtr lpRecips;
            public int nFileCount;
            public IntPtr lpFiles;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int ulReserved;
            public int ulRecipClass;
            public string lpszName;
            public string lpszAddress;
            public int ulEIDSize;
            public IntPtr lpEntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int ulReserved;
            public int flFlags;
            public int nPosition;
            public string lpszPathName;
            public string lpszFileName;
            public IntPtr lpFileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, int flFlags, int ulReserved);

        public void AddRecipientTo(string email)
        {
            m_recipientsTo.Add(email);
        }

        public void AddAttachment(string strAttachmentFileName)
        {
            m_attachments.Add(strAttachmentFileName);
        }

        /// <summary>
        /// Zeigt die Nachricht im E-Mail-Client zum Bearbeiten und Senden an.
        /// </summary>
        public void SendMailPopup(string strSubject, string strBody)
        {
            var message = new MapiMessage { lpszSubject = strSubject, lpszNoteText = strBody };
            var freigeben = new List<Action>();
            try
            {
                message.lpRecips = ToArray(freigeben, m_recipientsTo, address => new MapiRecipDesc { ulRecipClass = MAPI_TO, lpszName = address, lpszAddress = "SMTP:" + address });
                message.nRecipCount = m_recipientsTo.Count;
                message.lpFiles = ToArray(freigeben, m_attachments, path => new MapiFileDesc { nPosition = -1, lpszPathName = path, lpszFileName = Path.GetFileName(path) });
                message.nFileCount = m_attachments.Count;

                int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                if (result != SUCCESS_SUCCESS && result != MAPI_USER_ABORT)
                    throw new EvdaniaMAPIException("Die E-Mail konnte nicht an das E-Mail-Programm übergeben werden (MAPI-Fehler " + result + ").");
            }
            finally
            {
                freigeben.ForEach(free => free());
            }
        }

        /// <summary>
        /// Legt die Strukturen hintereinander in einem Speicherblock ab, wie MAPISendMail sie erwartet.
        /// </summary>
        private static IntPtr ToArray<T>(List<Action> freigeben, List<string> items, Func<string, T> create)
        {
            if (items.Count == 0)
                return IntPtr.Zero;
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(create(items[i]), block + i * size, false);
            freigeben.Add(() =>
            {
                for (int i = 0; i < items.Count; i++)
                    Marshal.DestroyStructure(block + i * size, typeof(T));
                Marshal.FreeHGlobal(block);
            });
            return block;
        }
    }
}
