/*
 * Defines the file transfer service contract and its message contracts: uploads send a file name
 * and job id as headers with the content as a stream body, and downloads return the server's file
 * name as a header with the content as a stream. The client wraps each contract operation in a
 * method taking plain arguments, building the request message and unpacking the reply.
 */
using System;
using System.ServiceModel;
using System.IO;

namespace Evdania.VerteiltesRechnen.Core
{
    [MessageContract]
    public class FileUploadMessage
    {
        /// <summary>
        /// MustUnderstand requires the receiver to process this header; the stream is the only body
        /// member, as WCF streamed messages need.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public string Filename;
        [MessageHeader]
        public Guid JobId;
        [MessageBodyMember(Order = 1)]
        public Stream FileByteStream;
    }

    [MessageContract]
    public class FileDownloadMessage
    {
        [MessageHeader(MustUnderstand = true)]
        public string Filename;
        [MessageHeader]
        public Guid JobId;
    }

    [MessageContract]
    public class ResultIdbfDownloadMessage
    {
        [MessageHeader(MustUnderstand = true)]
        public Guid JobId;
        /// <summary>
        /// JobId starts as Guid.Empty until the caller sets it.
        /// </summary>
        public ResultIdbfDownloadMessage()
        {
            JobId = Guid.Empty;
        }
    }

    [MessageContract]
    public class FileDownloadReturnMessage
    {
        [MessageHeader(MustUnderstand = true)]
        public string DownloadedFilename;
        [MessageBodyMember(Order = 1)]
        public Stream FileByteStream;
        /// <summary>
        /// The parameterless form yields an empty name and no stream.
        /// </summary>
        public FileDownloadReturnMessage()
        {
            DownloadedFilename = "";
            FileByteStream = null;
        }
        public FileDownloadReturnMessage(string filename, Stream stream)
        {
            DownloadedFilename = filename;
            FileByteStream = stream;
        }
    }

    [System.ServiceModel.ServiceContract(Namespace = "http://www.vr-services.example/verteiltesRechnen")]
    public interface IFileTransfer
    {
        /// <summary>
        /// One-way, so an upload returns without a reply and service-side failures are not reported
        /// to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UploadFile(FileUploadMessage fileMessage);
        [OperationContract]
        FileDownloadReturnMessage DownloadResultIdbf(ResultIdbfDownloadMessage request);
        [OperationContract]
        FileDownloadReturnMessage DownloadFile(FileDownloadMessage request);
    }

    public class FileTransferClient : ClientBase<IFileTransfer>, IFileTransfer
    {
        /// <summary>
        /// Uses the endpoint configuration from the application config, as ClientBase does without
        /// arguments.
        /// </summary>
        public FileTransferClient()
        {
        }
        public FileTransferClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Explicit implementations forward the message contracts to the channel; the public
        /// overloads below call them through an interface cast.
        /// </summary>
        void IFileTransfer.UploadFile(FileUploadMessage request)
        {
            base.Channel.UploadFile(request);
        }

        public void UploadFile(string Filename, Guid JobId, System.IO.Stream FileByteStream)
        {
            FileUploadMessage inValue = new FileUploadMessage();
            inValue.Filename = Filename;
            inValue.JobId = JobId;
            inValue.FileByteStream = FileByteStream;
            ((IFileTransfer)(this)).UploadFile(inValue);
        }

        FileDownloadReturnMessage IFileTransfer.DownloadResultIdbf(ResultIdbfDownloadMessage request)
        {
            return base.Channel.DownloadResultIdbf(request);
        }

        /// <summary>
        /// Returns the server-side file name and passes the reply stream out as received; nothing
        /// here reads or closes it.
        /// </summary>
        public string DownloadResultIdbf(Guid JobId, out System.IO.Stream FileByteStream)
        {
            ResultIdbfDownloadMessage inValue = new ResultIdbfDownloadMessage();
            inValue.JobId = JobId;
            FileDownloadReturnMessage retVal = ((IFileTransfer)(this)).DownloadResultIdbf(inValue);
            FileByteStream = retVal.FileByteStream;
            return retVal.DownloadedFilename;
        }

        FileDownloadReturnMessage IFileTransfer.DownloadFile(FileDownloadMessage request)
        {
            return base.Channel.DownloadFile(request);
        }

        /// <summary>
        /// Same as DownloadResultIdbf but identifies the file by name as well as by job id.
        /// </summary>
        public string DownloadFile(string Filename, Guid JobId, out System.IO.Stream FileByteStream)
        {
            FileDownloadMessage inValue = new FileDownloadMessage();
            inValue.Filename = Filename;
            inValue.JobId = JobId;
            FileDownloadReturnMessage retVal = ((IFileTransfer)(this)).DownloadFile(inValue);
            FileByteStream = retVal.FileByteStream;
            return retVal.DownloadedFilename;
        }
    }
}
