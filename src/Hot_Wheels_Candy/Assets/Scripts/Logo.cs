/*
 * Two seconds after StartLogo is called, moves the MainMenu object to the origin and has its
 * MainMenu component start the menu objects.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour 
{
	public void StartLogo()
	{
		StartCoroutine(showLogo());
	}

	IEnumerator showLogo()
	{
		yield return new WaitForSeconds(2f);
		GameObject.Find ("MainMenu").transform.position = new Vector2(0,0);
		GameObject.Find ("MainMenu").GetComponent<MainMenu>().StartMenuObjects();
	}
}
