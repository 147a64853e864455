/*
 * Button targets that each open one fixed web page through Application.OpenURL, which hands the
 * link to the system's default handler, usually the browser.
 */
using UnityEngine;

public class socialMedia : MonoBehaviour {
	public void IndieGogo() {
		Application.OpenURL("https://www.indiegogo.com/projects/example-project#/");
	}

	public void Facebook() {
		Application.OpenURL("https://www.facebook.com/ExampleStudio/");
	}

	public void Web() {
		Application.OpenURL("http://studio.example/");
	}

	public void Instagram() {
		Application.OpenURL("https://www.instagram.com/examplestudio/");
	}

	public void YouTube() {
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}

	public void Patreon() {
		Application.OpenURL("https://www.patreon.com/ExampleStudio");
	}
}
