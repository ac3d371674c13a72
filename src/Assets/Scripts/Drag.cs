/*
 * Lets the player drag a tool sprite with the mouse and, in the scene with build index 3, turns
 * drags over the car area into washing steps. A press records the grab offset, plays the select
 * sound and lifts the sprite's draw order. Each drag frame moves the object, then checks its tool
 * name and zone against flags in the shared GameManager and calls the matching WashingCar1 method.
 * Some tools finish by removing their own Drag and BoxCollider. Releasing snaps each tool back to
 * its home spot. The down, move and up events let other scripts follow along.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so this
/// attribute makes sure one is there.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer, taken at press time so the object keeps
	/// the same grab point instead of jumping its pivot under the cursor.
	/// </summary>
	private Vector3 offset;
	
	/// <summary>
	/// Number of bubble clones made during the soap step; it also names each clone and ends the
	/// step at 50.
	/// </summary>
	public int counter;

	/// <summary>
	/// Raised after the built-in handling of press, drag and release, so subscribers see the
	/// position and state this script has already set.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	/// <summary>
	/// Runs once when the collider is clicked; every branch keys on the object's own name, so one
	/// copy of this script serves every tool.
	/// </summary>
	private void OnMouseDown()
	{
		// Example: object at (1,0) and pointer at world (0.5,0.2) give an offset of (0.5,-0.2),
		// which OnMouseDrag adds back on every frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if (transform.name == "brush1") {
			// The isPlaying guard keeps quick repeat clicks from restarting the select sound.
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		// A SortingOrder of 50 draws the held tool above the other sprites while it is dragged.
		GameObject.Find("brush1").GetComponent<tk2dSprite>().SortingOrder=50;

			// Tilts the brush to 270 degrees while it is held; OnMouseUp turns it back to 0.
			iTween.RotateTo(GameObject.Find("brush1"), iTween.Hash("z", 270f));	
		}
		if (transform.name == "brush2") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
			GameObject.Find("brush2").GetComponent<tk2dSprite>().SortingOrder = 50;

			iTween.RotateTo(GameObject.Find("brush2"), iTween.Hash("z", 270f));	
		}		
		if (transform.name == "soap") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
			GameObject.Find("soap").GetComponent<tk2dSprite>().SortingOrder=50;
			iTween.RotateTo(GameObject.Find("soap"), iTween.Hash("z", 270f));	
		}		
		if (transform.name == "towel") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		GameObject.Find("towel").GetComponent<tk2dSprite>().SortingOrder=50;

		}	
		if (transform.name == "weldingMac") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		GameObject.Find("weldingMac").GetComponent<tk2dSprite>().SortingOrder=50;

		}	
		if (transform.name == "brush3") {
		if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		GameObject.Find("brush3").GetComponent<tk2dSprite>().SortingOrder=50;

		}	
		if (transform.name == "blower") {
		if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		GameObject.Find("blower").GetComponent<tk2dSprite>().SortingOrder=50;

		}
		if (transform.name == "airPipe") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
			GameObject.Find("airPipe").GetComponent<tk2dSprite>().SortingOrder=50;
		}	
		if (transform.name == "petrolFill") {
			if(!GameObject.Find("selectSound").audio.isPlaying)
			{
				GameObject.Find("selectSound").audio.Play();
			}
		GameObject.Find("petrolFill").GetComponent<tk2dSprite>().SortingOrder=50;
		}

		// The null check skips the call when nothing has subscribed.
		if (ActionDownEvent != null)
			ActionDownEvent();
	}
	
	/// <summary>
	/// Runs every frame while the button is held after a press on this collider.
	/// </summary>
	private void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// Current pointer in world space plus the stored offset gives the object's new spot.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The shower keeps its y, so it slides only sideways.
		if (this.gameObject.transform.name == "shower") {
			gameObject.transform.position = new Vector3(curPosition.x, gameObject.transform.position.y, 0);
		} else if (this.gameObject.transform.name == "airPipe") {
			// When the target is above 2.2 the whole move is skipped, x included, so the pipe
			// stays where it was for that frame.
			if (curPosition.y <= 2.2f) {
				gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
			}
		} else if (gameObject.transform.name == "petrolFill") {
				
			if (curPosition.y <= 1.016813f)
				gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		} else {
			gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		}

		// The washing logic runs only in the scene with build index 3; in other scenes a drag just
		// moves the object.
		if (Application.loadedLevel == 3) {
			if (transform.name == "brush1") {
				// The work zone is x between -3.49 and 3.64 and y between -1.27 and 1.41, bounds
				// excluded; a brush at (0, 1.5) is outside it.
				if (GameObject.Find("brush1").transform.position.x > -3.49f) {
					if (GameObject.Find("brush1").transform.position.x < 3.64f) {
						if (GameObject.Find("brush1").transform.position.y > -1.27f) {
							if (GameObject.Find("brush1").transform.position.y < 1.41f) {
								// This method never sets brush1, so while it stays false the
								// WashingCar1 call repeats on every drag frame inside the zone.
								if (!GameManager.Instance.brush1) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().brush1 ();
									Debug.Log ("WashingCar1 ");
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "brush2") {
				if (GameObject.Find("brush2").transform.position.x > -3.49f) {
					if (GameObject.Find("brush2").transform.position.x < 3.64f) {
						if (GameObject.Find("brush2").transform.position.y > -1.27f) {
							if (GameObject.Find("brush2").transform.position.y < 1.41f) {
								if (!GameManager.Instance.brush2) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().brush2 ();
									Debug.Log ("WashingCar2 ");
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "soap") {
				if (GameObject.Find("soap").transform.position.x > -3.49f) {
					if (GameObject.Find("soap").transform.position.x < 3.64f) {
						if (GameObject.Find("soap").transform.position.y > -1.27f) {
							if (GameObject.Find("soap").transform.position.y < 1.41f) {
								if (!GameManager.Instance.soap) {
									iTween.Stop (GameObject.Find ("soap"));

									
									Debug.Log ("soap ");
									GameObject.Find("surfBubble").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
									// Effects fire only when the shared frame count is a multiple
									// of 4; from a count of 0, frames 0, 4, 8 and so on each add
									// one bubble.
									if(GameManager.Instance.soapDragFrames%4==0){
										if(!GameObject.Find("soapSound").audio.isPlaying)
										{
											GameObject.Find("soapSound").audio.Play();
										}

										if(!GameObject.Find("bubble").particleSystem.isPlaying)
										{
											GameObject.Find("bubble").particleSystem.Play();
										}

										counter++;
										// Clones the surfBubble sprite, just made opaque, at the
										// pointer position.
										GameObject createdObject = (GameObject)Instantiate(GameObject.Find("surfBubble"), new Vector3(curPosition.x, curPosition.y, 0f), Quaternion.identity);
										createdObject.name = "bbl" + counter;
										// The clone is found again by its new name and placed
										// under surfObj, so all bubbles share one parent.
										GameObject.Find ("bbl" + counter).transform.parent = GameObject.Find ("surfObj").transform;
									}
									// Counts only frames spent inside the zone while soap is
									// unfinished; it lives in GameManager, so its value carries
									// over between scenes.
									GameManager.Instance.soapDragFrames++;
									// From a count of 0, the 50th bubble comes on frame 196, the
									// 197th qualifying frame; the step then reports to WashingCar1
									// and stops the sound and particles.
									if (counter == 50) {
										GameObject.Find ("WashingCar1").GetComponent<WashingCar1> ().soap ();
										if(GameObject.Find ("soapSound").audio.isPlaying)
										{
											GameObject.Find("soapSound").audio.Stop();
										}
										if(GameObject.Find ("bubble").particleSystem.isPlaying)
										{
											GameObject.Find("bubble").particleSystem.Stop();
										}
										// Removing Drag and its collider ends all mouse handling
										// for the soap, so OnMouseUp no longer moves it home.
										Destroy (GameObject.Find ("soap").GetComponent<Drag> ());
										Destroy (GameObject.Find ("soap").GetComponent<BoxCollider> ());
									}
								}
							}
						}
					}
				}
			}
			if (transform.name == "shower") {
				// The shower counts only horizontally, for x between -2.13 and 1.94.
				if (GameObject.Find("shower").transform.position.x > -2.13f) {
					if (GameObject.Find("shower").transform.position.x < 1.94f) {
						if (!GameManager.Instance.shower) {
							if (GameObject.Find ("waterOnCar").GetComponent<tk2dSprite> ().color.a < 1) {
								// Each frame raises the water alpha by 0.005 and lowers mud and
								// tyre mud by the same amount; from 0 the water reaches 1 after
								// about 200 frames.
								GameObject.Find ("waterOnCar").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("waterOnCar").GetComponent<tk2dSprite> ().color.a + 0.005f);
								GameObject.Find ("mud").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("mud").GetComponent<tk2dSprite> ().color.a - 0.005f);
								GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite> ().color.a - 0.005f);
							} else {
								// Once the water is fully opaque the spray stops and WashingCar1
								// is told that the shower step is done.
								GameObject.Find ("waterParticles").particleSystem.Stop ();
								GameManager.Instance.shower = false;
								GameObject.Find ("WashingCar1").GetComponent<WashingCar1> ().shower ();
								// Removes only this component; the collider stays on the object.
								Destroy (this.gameObject.GetComponent<Drag> ());
							}
							Debug.Log ("shower ");
						}
					}
				}
			}

			if (transform.name == "towel") {
				if (GameObject.Find("towel").transform.position.x > -3.49f) {
					if (GameObject.Find("towel").transform.position.x < 3.64f) {
						if (GameObject.Find("towel").transform.position.y > -1.27f) {
							if (GameObject.Find("towel").transform.position.y < 1.41f) {
								if (!GameManager.Instance.towel) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().towel();
									Debug.Log("towel ");
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "brush3") {
				if (GameObject.Find("brush3").transform.position.x > -3.49f) {
					if (GameObject.Find("brush3").transform.position.x < 3.64f) {
						if (GameObject.Find("brush3").transform.position.y > -1.27f) {
							if (GameObject.Find("brush3").transform.position.y < 1.41f) {
								if (!GameManager.Instance.brush3) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().brush3();
									Debug.Log("brush3 ");
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "blower") {
				if (GameObject.Find("blower").transform.position.x > -3.49f) {
					if (GameObject.Find("blower").transform.position.x < 3.64f) {
						if (GameObject.Find("blower").transform.position.y > -1.27f) {
							if (GameObject.Find("blower").transform.position.y < 1.41f) {
								if (!GameManager.Instance.blower) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().blower();
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().blower();
									Debug.Log("blower ");
									// Setting the flag and removing Drag and the collider make the
									// blower a one-time tool that stays where it was dropped.
									GameManager.Instance.blower = true;
									Destroy(GameObject.Find("blower").GetComponent<Drag>());
									Destroy(GameObject.Find("blower").GetComponent<BoxCollider>());
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "airPipe") {
				if (GameObject.Find("airPipe").transform.position.x > -3.49f) {
					if (GameObject.Find("airPipe").transform.position.x < 3.64f) {
						if (GameObject.Find("airPipe").transform.position.y > -1.27f) {
							if (GameObject.Find("airPipe").transform.position.y < 1.41f) {
								if (!GameManager.Instance.airMac) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().airPipe();
									Debug.Log("airPipe ");
									GameManager.Instance.airMac = true;
									Destroy(GameObject.Find("airPipe").GetComponent<Drag>());
									Destroy(GameObject.Find("airPipe").GetComponent<BoxCollider>());
								}
	
							}
						}
					}
				}
			}
			if (transform.name == "petrolFill") {
				if (GameObject.Find("petrolFill").transform.position.x > -3.49f) {
					if (GameObject.Find("petrolFill").transform.position.x < 3.64f) {
						if (GameObject.Find("petrolFill").transform.position.y > -1.27f) {
							if (GameObject.Find("petrolFill").transform.position.y < 1.41f) {
								if (!GameManager.Instance.petrolFill) {
									GameObject.Find("WashingCar1").GetComponent<WashingCar1>().petrolFill();
									Debug.Log("petrolFill ");
									GameManager.Instance.petrolFill = true;
									Destroy(GameObject.Find("petrolFill").GetComponent<Drag>());
									Destroy(GameObject.Find("petrolFill").GetComponent<BoxCollider>());
								}
							}
						}
					}
				}
			}
		}
		// Fires on every drag frame, even when no tool branch matched.
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	/// <summary>
	/// Runs on release and puts each known tool back at its fixed home position.
	/// </summary>
	private void OnMouseUp()
	{
		// Brings back the system cursor on every release.
		Screen.showCursor = true;
		if (transform.name == "brush1") {
			// The brushes, soap, towel, welding tool, brush3 and petrol filler share this home
			// point, so they return to the same place.
			GameObject.Find("brush1").transform.position = new Vector2(3.932303f, -2.043195f);
			// Reverses the 270-degree tilt made on press.
			iTween.RotateTo(GameObject.Find("brush1"), iTween.Hash("z", 0f));	
		}
		if (transform.name == "brush2") {
			GameObject.Find("brush2").transform.position = new Vector2(3.932303f, -2.043195f);
			iTween.RotateTo(GameObject.Find("brush2"), iTween.Hash("z", 0f));	
		}
		if (transform.name == "soap") {
			GameObject.Find("soap").transform.position = new Vector2(3.932303f, -2.043195f);
			iTween.RotateTo(GameObject.Find("soap"), iTween.Hash("z", 0f));	
		}
		if (transform.name == "shower") {
			GameObject.Find("shower").transform.position = new Vector2(3.73f, 2.54f);
		}
		if (transform.name == "towel") {
			GameObject.Find("towel").transform.position = new Vector2(3.932303f, -2.043195f);
		}
		if (transform.name == "weldingMac") {
			GameObject.Find("weldingMac").transform.position = new Vector2(3.932303f, -2.043195f);
		}
		if (transform.name == "brush3") {
			GameObject.Find("brush3").transform.position = new Vector2(3.932303f, -2.043195f);
		}
		if (transform.name == "blower") {
		// The blower, air pipe and shower each have their own home point instead of the shared
		// one.
		GameObject.Find("blower").transform.position = new Vector2(2.563566f, -1.879411f);
		}
		if (transform.name == "airPipe") {
			GameObject.Find("airPipe").transform.position = new Vector2(3.16f, -1.53f);
		}
		if (transform.name == "petrolFill") {
			GameObject.Find("petrolFill").transform.position = new Vector2(3.932303f, -2.043195f);
		}	
		if (ActionUpEvent != null)
			ActionUpEvent();	
	}
}
