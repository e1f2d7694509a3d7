/*
 * Shows a centered loading text and texture while a scene loads, through one persistent instance
 * kept in a static field. LoadLevel shows the overlay before the load starts, and Update hides it
 * once loading ends.
 */
using UnityEngine;

public class LoadingScreen: MonoBehaviour {

	public Texture2D texture;
	static LoadingScreen instance;
	public Font font;

	void Awake(){
		// A later copy destroys its own object, and hide() then acts on the instance that was
		// already kept.
		if(instance){
			Destroy(this.gameObject);
			hide();
		}
		else{
			instance=this;
			// Both components start disabled, so nothing appears until show() is called.
			this.gameObject.AddComponent<GUIText>().enabled=false;
			this.gameObject.AddComponent<GUITexture>().enabled=false;
			this.guiText.anchor=TextAnchor.MiddleCenter;
			this.guiText.font = font;
			this.guiTexture.texture=texture;
			this.guiText.text="Loading please wait...";
			this.transform.position=new Vector3(0.5f,0.5f,1);
			DontDestroyOnLoad(this);
		}
	}

	public static void show(){
		if(!InstanceExists()){
			return;
		}
		instance.guiTexture.enabled=true;
		instance.guiText.enabled=true;
	}

	public static void hide(){
		if(!InstanceExists()){
			return;
		}
		instance.guiTexture.enabled=false;
		instance.guiText.enabled=false; 
	}

	static bool InstanceExists(){
		if(!instance){ return false;}
		
		return true;
	}

	void Update(){
		if(!Application.isLoadingLevel){
			hide();
		}
	}

	public static void LoadLevel(int sceneIndex){
		show();
        Application.LoadLevel(sceneIndex);
	}

	public static void LoadLevel(string sceneName){
		show();
        Application.LoadLevel(sceneName);
    }
}
