/*
 * button() shows next and hides this object, passing control forward in a chain.
 */
using UnityEngine;

public class tapnexttwo : MonoBehaviour {

    public GameObject next;
    
        // Use this for initialization
        void Start () {
            
        }
        
        public void button () {
            next.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
}
