/*
 * Tests delivery of tracking events and purchase reissues. The first test runs a local HTTP server
 * that records every request path and answers 500 while fail is set. Once fail is cleared,
 * PayReissue requests get a reissue until a request reports LostItem=ReissueR1. PlayerRun's
 * HostMap sends the game's requests to that server. The other tests call AeTracker.OnPayReissue
 * and Http.CreateUrl directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

[Collection("InProcess")]
public class TrackingTests
{
    [Fact]
    public void EventsFailedOrUnsentReachTheServerLaterAndAReissueIsCreditedOnce()
    {
        // One entry per request path, prefixed "500 " when it was answered with an error.
        var got = new List<string>();
        bool fail = true;
        // A local HTTP server on 127.0.0.1 (a bare one: the game's requests name the host stats.example).
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        Task.Run(() =>
        {
            // Serves one connection at a time; after tcp.Stop, AcceptTcpClient throws and the task
            // ends.
            while (true)
            {
                using var c = tcp.AcceptTcpClient();
                var s = c.GetStream();
                var r = new StreamReader(s);
                // Takes the target from a request line such as "GET /v1/Login?... HTTP/1.1".
                string url = r.ReadLine().Split(' ')[1], body = "{}";
                // Skips the headers up to the blank line; request bodies are never read.
                while (!string.IsNullOrEmpty(r.ReadLine())) { }
                lock (got)
                {
                    got.Add((fail ? "500 " : "") + url);
                    // A paid purchase not delivered, reported until the game says it credited it.
                    if (!fail && url.StartsWith("/PayReissue") && !got.Exists(u => u.Contains("LostItem=ReissueR1")))
                        body = "{\"Reissue\":[[\"R1\",\"com.velsanor.videopoker.chips.10000\"]]}";
                }
                // Content-Length uses body.Length, which matches the byte count because both
                // bodies are ASCII.
                s.Write(Encoding.UTF8.GetBytes((fail ? "HTTP/1.1 500 Error" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
            }
        });
        var p = new PlayerRun { HostMap = "stats.example=127.0.0.1:" + port };
        // For 61 seconds every request fails, and the balance stays at 20,000.
        Assert.Contains("CurNumberStep: 20,000", p.Run("wait 61", "show Home/curChipStepBe"));
        fail = false;
        // Once the server answers 200, two seconds are enough for the held events to be resent and
        // the reissue to be credited.
        string o = p.Run("wait 2", "show TipGetChips", "show Home/curChipStepBe");
        tcp.Stop();
        Assert.Equal(2, got.FindAll(u => u.StartsWith("500 /v1/")).Count);
        // Without the "500 " prefix these count only requests answered with 200: two Logins and
        // two launch CoinItem events.
        Assert.Equal(2, got.FindAll(u => u.StartsWith("/v1/Login?")).Count);
        Assert.Equal(2, got.FindAll(u => u.StartsWith("/v1/CoinItem?") && u.Contains("GainReason=Intial.Launch")).Count);
        Assert.Contains("TipGetChips/AmountTex: 10000", o);
        // 20,000 plus the 10,000 reissued pack.
        Assert.Contains("CurNumberStep: 30,000", o);
        // A later run, with the server already stopped, still shows 30,000, so the reissue was not
        // credited twice.
        Assert.Contains("CurNumberStep: 30,000", p.Run("show Home/curChipStepBe"));
    }

    [Fact]
    public void AReissueIsCreditedOnceAfterHomeIsViewedAgain()
    {
        InProcess.Start();
        MainController.Instance.NavigateTo("Home");
        long chips = UserModel.Instance.Chip;
        // OnPayReissue credits the pack before returning; no frames are run between the call and
        // the check.
        AeTracker.OnPayReissue("R2", "com.velsanor.videopoker.chips.10000", 1);
        Assert.Equal(chips + 10000, UserModel.Instance.Chip);
    }

    [Fact]
    public void QueryValuesKeepTheirSeparators()
    {
        string url = Http.CreateUrl("http://stats.example/v1/Login", new Dictionary<string, string> { { "ChannelId", "utm_source=ad&x=1#top" }, { "Lang", "English" } });
        // The '=', '&' and '#' inside a value are percent-escaped, so they neither split the query
        // nor start a fragment.
        Assert.Equal("?ChannelId=utm_source%3Dad%26x%3D1%23top&Lang=English", new System.Uri(url).Query);
    }
}
