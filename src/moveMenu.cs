/*
 * Once button() sets moveObj, each frame moves every image in one by at most 1 unit toward a point
 * one screen height above its anchored position. Because that target is recomputed from the
 * current anchored position each frame, the images keep rising until the sixth image's anchored y
 * reaches 2000.
 */
using UnityEngine;
using UnityEngine.UI;

public class moveMenu : MonoBehaviour {
    public GameObject[] one;
    public Image image;
    public bool moveObj;
    public Vector3 bannerPos;
    public bool yes;
    // Use this for initialization
    void Start () {
        // Index 5 requires one to hold at least six entries, here and in Update.
        bannerPos.y = one[5].gameObject.GetComponent<Image>().rectTransform.anchoredPosition.y + Screen.height;

        Debug.Log(bannerPos.y + "yes");
        Debug.Log(Screen.height);
    }
	
	// Update is called once per frame
	void Update () {

        if (moveObj){
            for (int i = 0; i< one.Length; i++){ 
            Vector3 objwanted = new Vector3(one[i].gameObject.GetComponent<Image>().rectTransform.anchoredPosition.x, one[i].gameObject.GetComponent<Image>().rectTransform.anchoredPosition.y + Screen.height, 0f);
                one[i].gameObject.transform.position = Vector3.MoveTowards(one[i].transform.position, objwanted, 1f);
            }
        }
        // This runs after the move, so once past 2000 each later button() press gives one frame of
        // movement.
        if(one[5].gameObject.GetComponent<Image>().rectTransform.anchoredPosition.y >= 2000){
            Debug.Log("ytaaaa");
            moveObj = false;
        }
	}
    public void button(){
        moveObj = true;
    }
}
