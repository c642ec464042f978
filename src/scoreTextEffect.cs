/*
 * Shows a floating score number. On Start it spawns a text prefab under the first object tagged
 * canvasMain, places it at txtBxSpawnPosition, sets it to scoretoShow, and schedules both the text
 * and this object for destruction after destroyTime. Until then, Update moves both upward.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreTextEffect : MonoBehaviour {
	
	public GameObject txtPreFab;
	private Text txtLable;
	public Vector3 txtBxSpawnPosition;
	public int scoretoShow=4;

	public float speedY=.05f;
	public float destroyTime=0.05f; // seconds

	// Use this for initialization
	void Start () {
		
		GameObject  newTxtObj= Instantiate(txtPreFab);
		GameObject[] mainCanvus = GameObject.FindGameObjectsWithTag("canvasMain");
		// The scene needs at least one object tagged canvasMain.
		newTxtObj.transform.parent=mainCanvus[0].transform;


		newTxtObj.transform.position=txtBxSpawnPosition;
		txtLable= newTxtObj.GetComponent<Text>();
		txtLable.text=scoretoShow.ToString();

		RectTransform rectTran=newTxtObj.GetComponent<RectTransform>();
		rectTran.localScale=new Vector3(1f,1f,1f);

		Destroy(txtLable.gameObject,destroyTime);
		Destroy(this.gameObject,destroyTime);
	
	}
	
	// Update is called once per frame
	void Update () {

		float yTemp=transform.position.y;
		yTemp=yTemp+(speedY*Time.deltaTime);
		// Both objects rise speedY units per second, and z is set to 0.
		Vector3 pos = new Vector3(transform.position.x, yTemp, 0);
		transform.position=pos;

		if(txtLable)
		{
			 yTemp=txtLable.transform.position.y;
			yTemp=yTemp+(speedY*Time.deltaTime);
			pos = new Vector3(txtLable.transform.position.x, yTemp, 0);
			txtLable.transform.position=pos;
		}
	}
}
