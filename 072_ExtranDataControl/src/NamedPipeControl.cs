/*
 * Wraps two one-way named pipes to a process on the local machine, one for reading and one for
 * writing, and exchanges length-delimited protobuf messages over them. Connect must succeed before
 * WriteProtoBuf or ReadProtoBuf are used, as both work on the binary wrappers it creates; Quit or
 * Dispose closes everything and clears the fields.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using Google.Protobuf;
using Evdania.IO.Logger;
using System.Threading.Tasks;

namespace Extran.Data.Control
{
    public class NamedPipeControl : IDisposable
    {
        private NamedPipeClientStream _clientIn;

        private NamedPipeClientStream _clientOut;

        protected bool _messageMode = false;

        protected BinaryReader _streamIn;

        protected BinaryWriter _streamOut;

        protected string _strError;

        /// <summary>
        /// Dispose(false) releases nothing, so open pipes are closed only by an explicit Dispose or
        /// Quit.
        /// </summary>
        ~NamedPipeControl()
        {
            Dispose(false);
        }

        public bool Connect(string strPipeIn, string strPipeOut)
        {
            Encoding enc = Encoding.UTF8;
            _clientOut = new NamedPipeClientStream(".", strPipeOut, PipeDirection.Out);

            _clientIn = new NamedPipeClientStream(".", strPipeIn, PipeDirection.In);

            Task taskOut = _clientOut.ConnectAsync();
            Task taskIn = _clientIn.ConnectAsync();

            try
            {
                // Both connections run at the same time and share one wait of 4*4*15*1000 = 240000
                // ms, four minutes; on timeout the pipe objects stay assigned until Quit.
                var bothConnected = Task.WaitAll(new[] { taskIn, taskOut },4*4*15*1000);
                if(!bothConnected) { return false; }
            }
            catch (OperationCanceledException)
            {
                return false;
            }

            _streamIn = new BinaryReader(_clientIn, enc);

            _streamOut = new BinaryWriter(_clientOut, enc);

            return true;
        }

        public void Quit()
        {
            if (_streamIn != null)
            {
                _streamIn.Close();
                _streamIn = null;
            }

            if (_streamOut != null)
            {
                _streamOut.Close();
                _streamOut = null;
            }

            if (_clientIn != null)
            {
                if (_clientIn.IsConnected)
                {
                    _clientIn.Close();
                }

                _clientIn.Dispose();
                _clientIn = null;
            }

            if (_clientOut != null)
            {
                if (_clientOut.IsConnected)
                {
                    _clientOut.Close();
                }

                _clientOut.Dispose();
                _clientOut = null;
            }
        }

        public void WriteProtoBuf(IMessage msg)
        {
            // A varint length prefix is written before the message so the reader knows where it
            // ends; flushing pushes it to the peer at once.
            msg.WriteDelimitedTo(_streamOut.BaseStream);
            _streamOut.BaseStream.Flush();
        }

        public DTO ReadProtoBuf<DTO>() where DTO : IMessage, new()
        {
            DTO t = new DTO();
            try
            {
                // Reads one length prefix and then that many bytes, blocking until they arrive.
                t.MergeDelimitedFrom(_streamIn.BaseStream);
            }
            catch (InvalidProtocolBufferException)
            {
                // A malformed message is returned as it stands instead of passing the error to the
                // caller.
                return t;
            }

            return t;
        }

        public string GetErrorMessage()
        {
            return _strError;
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Quit();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
