/*
 * Collects form fields and sends them as one URL-encoded HTTP POST to a fixed URL. The call blocks
 * until a response arrives or 10 seconds pass. It returns the response body on success, or a
 * localized error text otherwise.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;

namespace FenbeFen
{
  public class PostSubmitter
  {
    /// <summary>
    /// Maps field names to values. Add overwrites an existing name, so each field is sent at most
    /// once, carrying its latest value.
    /// </summary>
    private Dictionary<string, string> m_Values = new Dictionary<string, string>();
    private string m_Url;
    public void Add(string feld, string wert)
    {
          m_Values[feld] = wert;
    }
    public PostSubmitter(string url)
    {
      m_Url = url;
    }
    /// <summary>
    /// Sets ok to true only on a success status and never sets it to false, so the caller must pass
    /// false and test ok to tell a body from an error text.
    /// </summary>
    public string Post(ref bool ok)
    {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // When the timeout expires, the request is cancelled and the general catch
                    // below returns the generic message.
                    httpClient.Timeout = TimeSpan.FromSeconds(10);

                    var content = new FormUrlEncodedContent(m_Values);
                    var response = httpClient.PostAsync(m_Url, content).GetAwaiter().GetResult();
                    if (response.IsSuccessStatusCode)
                    {
                        ok = true;
                        return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    }

                    // A non-success status, such as 404, returns the generic text followed by the
                    // reason phrase.
                    return Properties.Resources.PostSubmitterGenericErrorMessage + "\n" + response.ReasonPhrase;
                }
            }
            catch (HttpRequestException ex)
            {
                // A WebException inside the HttpRequestException makes it possible to return
                // specific texts for protocol and certificate trust errors.
                var inner = ex.InnerException as WebException;
                if (inner != null)
                {
                    if (inner.Status == WebExceptionStatus.ProtocolError)
                    {
                        return Properties.Resources.PostSubmitterProtocolError;
                    }

                    if (inner.Status == WebExceptionStatus.TrustFailure)
                    {
                        return Properties.Resources.PostSubmitterTrustFailure;
                    }
                }

                if (ex.InnerException != null)
                {
                    return Properties.Resources.PostSubmitterGenericErrorMessage + "\n" + ex.InnerException.Message;
                }

                return Properties.Resources.PostSubmitterGenericErrorMessage + "\n" + ex.Message;
            }
            catch (Exception exc)
            {
                return Properties.Resources.PostSubmitterGenericErrorMessage + "\n" + exc.Message;
            }
    }
  }
}
