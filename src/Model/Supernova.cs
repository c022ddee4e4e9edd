/*
 * Builds the supernova target list by downloading a JSON array, deserializing each entry into a
 * Supernova and returning them typed as SkyObjects.
 */
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;


namespace SupernovaPlanGenerator.Model
{
    public class Supernova : SkyObject
    {
        public new static List<SkyObject> LoadData()
        {
            HttpClient client = new HttpClient();
            // The address comes from the SUPERNOVA_LIST_URL environment variable when it is set;
            // .Result blocks the caller until the download finishes.
            byte[] response = client.GetByteArrayAsync(System.Environment.GetEnvironmentVariable("SUPERNOVA_LIST_URL") ?? "http://www.supernova-list.example/astro/SupernovaConverter.php?style=json").Result;
            string source = Encoding.UTF8.GetString(response);

            var snByCarrabian = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Supernova>>(source);
            List<SkyObject> sn = new List<SkyObject>();
            foreach(var superNova in snByCarrabian)
            {
                sn.Add(superNova);
            }
            return sn;
        }
    }
}
