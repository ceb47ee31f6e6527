/*
 * Shows upgrade pips for six ship stats and adds one level to a stat when its button is clicked.
 * Start hides pips 1 to 3 of every stat, then calls CheckUpgrades. CheckUpgrades shows pips 1 up
 * to each stat's current level. Update raycasts the mouse against each button on a Fire1 press,
 * raises that count up to 3, and calls CheckUpgrades again. The Index field is shared as the loop
 * counter by both methods.
 */
using UnityEngine;

public class UpgradesMenu : MonoBehaviour {
	
	private GameObject PlayerShip;
	
	private int SpeedUpgrade;
	private int SteeringUpgrade;
	private int ArmorUpgrade;
	/// <summary>
	/// Starts at 1, so the first cannons pip shows from the start; the other stats begin at 0 with
	/// no pips.
	/// </summary>
	private int CannonsUpgrade = 1;
	private int RangeUpgrade;
	private int DamageUpgrade;
	
	private int Index;
	
	// Use this for initialization
	void Start () {
		
		PlayerShip = GameObject.Find("PlayerShip");
		
		
		// Child names are the stat name plus 1, 2 or 3; a missing child gives a null transform and
		// the renderer access throws.
		for(Index = 1; Index <= 3; Index++){
			transform.Find("Upgrades/Speed" + Index).renderer.enabled = false;
			transform.Find("Upgrades/Steering" + Index).renderer.enabled = false;
			transform.Find("Upgrades/Armor" + Index).renderer.enabled = false;
			transform.Find("Upgrades/Cannons" + Index).renderer.enabled = false;
			transform.Find("Upgrades/Range" + Index).renderer.enabled = false;
			transform.Find("Upgrades/Damage" + Index).renderer.enabled = false;
			}
		
		CheckUpgrades();
	}
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			// The ray reaches 100 units; the check for less than 3 keeps each stat within the
			// three pips hidden in Start.
			if (transform.Find("Upgrades/SpeedButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && SpeedUpgrade < 3){
				SpeedUpgrade++;
				CheckUpgrades();
				}
			
			if (transform.Find("Upgrades/SteeringButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && SteeringUpgrade < 3){
				SteeringUpgrade++;
				CheckUpgrades();
				}
				
			if (transform.Find("Upgrades/ArmorButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && ArmorUpgrade < 3){
				ArmorUpgrade++;
				CheckUpgrades();
				}
				
			if (transform.Find("Upgrades/CannonsButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && CannonsUpgrade < 3){
				CannonsUpgrade++;
				CheckUpgrades();
				}
				
			if (transform.Find("Upgrades/RangeButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && RangeUpgrade < 3){
				RangeUpgrade++;
				CheckUpgrades();
				}
				
			if (transform.Find("Upgrades/DamageButton").collider.Raycast(ray, out hit, 100) && Input.GetButtonDown("Fire1") && DamageUpgrade < 3){
				DamageUpgrade++;
				CheckUpgrades();
				}
	}
	
	/// <summary>
	/// For example, SpeedUpgrade 2 turns on Speed1 and Speed2. Pips are only ever enabled here,
	/// never hidden, so this relies on Start having hidden them first.
	/// </summary>
	public void CheckUpgrades () {
	
	for(Index = 1; Index <= SpeedUpgrade; Index++){
		transform.Find("Upgrades/Speed" + Index).renderer.enabled = true;
		}
		
	for(Index = 1; Index <= SteeringUpgrade; Index++){
		transform.Find("Upgrades/Steering" + Index).renderer.enabled = true;
		}
	
	for(Index = 1; Index <= ArmorUpgrade; Index++){
		transform.Find("Upgrades/Armor" + Index).renderer.enabled = true;
		}
		
	for(Index = 1; Index <= CannonsUpgrade; Index++){
		transform.Find("Upgrades/Cannons" + Index).renderer.enabled = true;
		}
		
	for(Index = 1; Index <= RangeUpgrade; Index++){
		transform.Find("Upgrades/Range" + Index).renderer.enabled = true;
		}
		
	for(Index = 1; Index <= DamageUpgrade; Index++){
		transform.Find("Upgrades/Damage" + Index).renderer.enabled = true;
		}
	
	}
	
	
}
