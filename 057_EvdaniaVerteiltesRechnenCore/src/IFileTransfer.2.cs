using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core;

[ServiceContract]
public interface IFileTransfer
{
    /// <summary>
    /// One-way, so the uploader cannot learn whether the file was stored.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void UploadFile(FileUploadMessage fileMessage);

    [OperationContract]
    FileDownloadReturnMessage DownloadResultIdbf(ResultIdbfDownloadMessage request);

    [OperationContract]
    FileDownloadReturnMessage DownloadFile(FileDownloadMessage request);
}
