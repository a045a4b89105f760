/*
 * Posts a JSON message with a title and text to one or more webhook URLs held as a comma-separated
 * string. The constructor stores the environment and the URL list. Send appends the environment to
 * the title, serializes the object, and posts it to each URL in turn.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace alnevan.galnelio.utility
{
    public class TeamsMessage
    {
            private string _environment;

            private string _webHooksUrls;

            public void Send(bool skipExceptions)
            {
                // Title is changed in place before serializing, so the environment suffix is part
                // of the posted JSON.
                Title += " - " + _environment;
                // Only the public Title and Text properties are serialized, as "title" and "text";
                // the private fields are left out.
                var content = JsonConvert.SerializeObject(this);

                var webHooksUrlArray = _webHooksUrls.Split(',');
                foreach (var webHooksUrl in webHooksUrlArray)
                {
                    try
                    {
                        HttpClient httpClient = new HttpClient();

                        // Blocks until the post completes and discards the response.
                        var _ = httpClient.PostAsync(webHooksUrl,new StringContent(content)).Result;
                    }
                    catch (System.Exception)
                    {
                        // When true, a failing URL is skipped and the remaining URLs are still
                        // posted; otherwise the exception propagates and later URLs are not
                        // posted.
                        if (skipExceptions)
                        {
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            [JsonProperty("title")] public string Title { get; set; }

            [JsonProperty("text")] public string Text { get; set; }

            public TeamsMessage(string environment, string webHooksUrl, string title, string text)
            {
                _environment = environment;
                _webHooksUrls = webHooksUrl;
                Title = title;
                Text = text;
            }
        }
}
