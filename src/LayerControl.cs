using UnityEngine;

[ExecuteInEditMode]
public class LayerControl : MonoBehaviour
{
	bool _layer0 = true;
	bool _layer1 = true;
	bool _layer2 = true;
	public bool Layer2 = true;
	public bool Layer1 = true;
	public bool Layer0 = true;

	bool _hidePath = false;
	public bool  HidePath=false;

	GameObject GO_layer0;
	GameObject GO_layer1;
	GameObject GO_layer2;

	// Use this for initialization
	void Start()
	{
        gameObject.SetActiveRecursively(true);
        GO_layer0=GameObject.Find("_SpawnLocators_0");
		GO_layer1=GameObject.Find("_SpawnLocators_1");
		GO_layer2=GameObject.Find("_SpawnLocators_2");
	}

	/// <summary>
	/// Sets the active state on the whole subtree. A "folder" object and everything under it are
	/// skipped. A "Respawn Manager" keeps its own state, but its children are still visited.
	/// </summary>
	void SetActivePath(Transform tr,bool act)
	{      
        if (tr.gameObject.name == "folder")
            return;

        if(tr.gameObject.name!="Respawn Manager")
            tr.gameObject.SetActive(act);
        for(int i=0;i<tr.childCount;i++)
        {
            Transform tr_child = tr.GetChild(i);
            SetActivePath(tr_child,act);
        }

	}

	// Update is called once per frame
	void Update()
	{
		// Looks up again each layer reference that is missing; the subtree is left as it is.
		if (GO_layer0 == null)
			GO_layer0=GameObject.Find("_SpawnLocators_0");
		if (GO_layer1 == null)
			GO_layer1=GameObject.Find("_SpawnLocators_1");
		if (GO_layer2 == null)
			GO_layer2=GameObject.Find("_SpawnLocators_2");
		// Acts only when a toggle changes, so manual activation in the hierarchy is not
		// overwritten every frame; a toggle waits until its locator is found.
		if (Layer0 != _layer0 && GO_layer0 != null)
		{
			GO_layer0.SetActive(Layer0);
			_layer0 = Layer0;
		}
		if (Layer1 != _layer1 && GO_layer1 != null)
		{
			GO_layer1.SetActive(Layer1);
			_layer1 = Layer1;
		}
		if (Layer2 != _layer2 && GO_layer2 != null)
		{
			GO_layer2.SetActive(Layer2);
			_layer2 = Layer2;
		}
		if (_hidePath != HidePath)
		{
			_hidePath = HidePath;
			SetActivePath(transform, !_hidePath);
		}
	}
}
