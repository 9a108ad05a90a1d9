using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins keep static state: one scene, one trigger, one PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Two alerts in the server's CSV form, under its header row.
static class Alerts {

	public const string Csv = "Name,Date,RaDeg,DecDeg,AlertMag,HistMag,HistStdDev,Class,Published,Comment,TNSid\n"
		+ "TA1,2026-12-01,13.1875,-72.8286,17.2,19.8,0.1,SN Ia,2026-12-02,Near the SMC,2026a\n"
		+ "TA2,2026-12-03,270,30,16.5,18.0,0.2,CV,2026-12-04,Dwarf nova outburst,2026b\n";
}

public class StartButtonScriptTests {

	[Fact]
	public void GrowsWhileLookedAtAndLoadsItsLevelOnTrigger() {
		Host.Load("StartMenu");
		GameObject start = GameObject.Find("Start");
		Transform label = GameObject.Find("StartLabel").transform;
		float labelBefore = label.localScale.x;
		Host.Look(start);
		// Load gives the Start button a scale of 3, so one gazed frame grows it by 0.2.
		Assert.Equal(3.2f, start.transform.localScale.x, 3);
		Assert.True(label.localScale.x > labelBefore);

		// HelpCanvas has no collider, and the ray toward it passes outside all three button
		// spheres, so this trigger hits nothing and the scene stays.
		Host.Look(GameObject.Find("HelpCanvas"));
		Host.Trigger();
		Assert.Equal("StartMenu", Host.scene);

		Host.Look(start);
		Host.Trigger();
		Assert.Equal("Alerts", Host.scene);
	}
}

public class HelpButtonScriptTests {

	[Fact]
	public void TriggerOnHelpShowsTheCanvasAndTheNextTriggerHidesIt() {
		Host.Load("StartMenu");
		Canvas canvas = GameObject.Find("HelpCanvas").GetComponent<Canvas>();
		Host.Look(GameObject.Find("Help"));
		Host.Trigger();
		Assert.True(canvas.enabled);

		Host.Look(GameObject.Find("HelpCanvas"));
		Host.Trigger();
		Assert.False(canvas.enabled);
	}
}

public class MainMenuButtonScriptTests {

	[Fact]
	public void GrowsToATenthMoreWhileLookedAtAndLoadsStartMenuOnTrigger() {
		Host.Load("LiveAlerts");
		GameObject menu = GameObject.Find("Menu");
		Host.Look(menu);
		// Sixty frames let the growth settle; Load set the Menu's scale to 2, so 2.2 is a tenth
		// more.
		for (int i = 0; i < 60; i++) {
			Host.Frame();
		}
		Assert.Equal(2.2f, menu.transform.localScale.x, 3);

		Host.Trigger();
		Assert.Equal("StartMenu", Host.scene);
	}
}

public class StarMenuLinksTests {

	[Fact]
	public void TriggerLoadsTheSceneNamedLikeTheObjectHit() {
		Host.Load("StarMenu");
		Host.Look(GameObject.Find("LiveAlerts"));
		Host.Trigger();
		Assert.Equal("LiveAlerts", Host.scene);
	}
}

public class RetrieveAlertsDataTests {

	/// <summary>
	/// Port 0 makes the system pick a free loopback port, which is released so a listener or a
	/// failed request can use it.
	/// </summary>
	static int FreePort() {
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		return port;
	}

	[Fact]
	public void YesStoresTheDownloadedCsvAndLoadsLiveAlerts() {
		int port = FreePort();
		using HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		Task.Run(() => {
			HttpListenerContext context = server.GetContext();
			context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Alerts.Csv));
			context.Response.Close();
		});
		Host.url = "http://127.0.0.1:" + port + "/alerts.csv";

		Host.Load("Alerts");
		Host.Look(GameObject.Find("Yes"));
		Host.Trigger();
		Assert.Equal(Alerts.Csv, PlayerPrefs.GetString("AlertPropertiesString"));
		Assert.Equal("LiveAlerts", Host.scene);
	}

	[Fact]
	public void YesKeepsTheStoredAlertsAndStaysWhenTheDownloadFails() {
		// Nothing listens on this port, so WWW's download fails and sets error.
		int port = FreePort();
		PlayerPrefs.SetString("AlertPropertiesString", Alerts.Csv);
		Host.url = "http://127.0.0.1:" + port + "/alerts.csv";

		Host.Load("Alerts");
		Host.Look(GameObject.Find("Yes"));
		Host.Trigger();
		Assert.Equal(Alerts.Csv, PlayerPrefs.GetString("AlertPropertiesString"));
		Assert.Equal("Alerts", Host.scene);
	}

	[Fact]
	public void NoLoadsLiveAlertsAndStoresNothing() {
		// PlayerPrefs outlives earlier tests, so it is emptied here to show that No writes
		// nothing.
		PlayerPrefs.SetString("AlertPropertiesString", "");
		Host.Load("Alerts");
		Host.Look(GameObject.Find("No"));
		Host.Trigger();
		Assert.Equal("", PlayerPrefs.GetString("AlertPropertiesString"));
		Assert.Equal("LiveAlerts", Host.scene);
	}
}

public class InverterTests {

	[Fact]
	public void ReversesTheSkysTrianglesOnStart() {
		Host.Load("LiveAlerts");
		// Load ran the first frame, so Start has already turned the sky's 0,1,2,0,2,3 into the
		// reversed order.
		Assert.Equal(new[] { 3, 2, 0, 2, 1, 0 }, GameObject.Find("Sky").GetComponent<MeshFilter>().mesh.triangles);
	}
}

public class CreateAlertObjects_SimpleTests {

	[Fact]
	public void PlacesOneMarkerPerDownloadedAlertWithItsDetails() {
		PlayerPrefs.SetString("AlertPropertiesString", Alerts.Csv);
		Host.Load("LiveAlerts");
		ObjectDetails[] markers = Object.FindObjectsOfType<ObjectDetails>();
		Assert.Equal(2, markers.Length);
		foreach (ObjectDetails marker in markers) {
			Vector3 at = marker.transform.position;
			// Each marker's squared distance from the origin is 100, so it lies 10 units out.
			Assert.Equal(100, at.x * at.x + at.y * at.y + at.z * at.z, 2);
		}
		Assert.Equal(-9.55f, markers[0].transform.position.y, 2);
		// Vector3.ToString rounds to one decimal, so a tiny negative z prints as -0.0.
		Assert.Equal("(8.7, 5.0, -0.0)", markers[1].transform.position.ToString());
		Assert.Equal(new[] { "TA1", "SN Ia", "Near the SMC" }, new[] { markers[0].objectName, markers[0].objectType, markers[0].comments });
		Assert.Equal(new[] { "TA2", "CV", "Dwarf nova outburst" }, new[] { markers[1].objectName, markers[1].objectType, markers[1].comments });
	}
}

public class GaiaObjectsTests {

	[Fact]
	public void TriggerOnAMarkerShowsItsDetailsAndFliesThereAndAnotherTriggerGoesBack() {
		PlayerPrefs.SetString("AlertPropertiesString", Alerts.Csv);
		Host.Load("LiveAlerts");
		GameObject marker = Object.FindObjectsOfType<ObjectDetails>()[1].gameObject;
		Text name = GameObject.Find("AlertObjectNameText").GetComponent<Text>();
		Image box = GameObject.Find("AlertCommentsBox").GetComponent<Image>();
		Transform player = GameObject.Find("Player").transform;
		Host.Look(marker);
		Host.Trigger();
		Assert.Equal("TA2", name.text);
		Assert.Equal("CV", GameObject.Find("AlertObjectType").GetComponent<Text>().text);
		Assert.Equal("Dwarf nova outburst", GameObject.Find("AlertObjectComments").GetComponent<Text>().text);
		Assert.True(box.enabled);
		// The asserted values fit closing 5% of the gap to the marker's y of 5 per frame: 0.25
		// after one frame, then 0.25 + 0.05 × 4.75 = 0.4875.
		Assert.Equal(5 * 0.05f, player.position.y, 3);
		Host.Frame();
		Assert.Equal(5 * 0.0975f, player.position.y, 3);

		Host.Look(name.gameObject);
		float selectedY = player.position.y;
		Host.Trigger();
		// The name text reads a single space once the selection is cleared.
		Assert.Equal(" ", name.text);
		Assert.False(box.enabled);
		// In the trigger frame the player's y moves 5% of the way back toward 0.
		Assert.Equal(selectedY * 0.95f, player.position.y, 3);
	}
}
