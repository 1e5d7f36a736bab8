/*
 * Handles an edge tile that shows an on or off sprite. A click on a source tile clears every left
 * source and toggles this one, then any click re-runs propagation on the object tagged
 * CheckerController.
 */
using UnityEngine;

public class StartEnergyTileController : MonoBehaviour
{

    public Sprite activeSprite;
    public Sprite nonActiveSprite;
    public bool isActive = false;
    public bool isSource = false;
    public int[] sides = new int [4];

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseDown() {
        if(isSource)
        {
            foreach(var item in GameObject.FindGameObjectWithTag("CheckerController")
            .GetComponent<ChecksControllerScript>().LeftEnergySourceTiles)
            {
                item.GetComponent<StartEnergyTileController>().isActive = false;
                item.GetComponent<StartEnergyTileController>().ChangeSprite();
            }
            // If this tile is one of the left sources just cleared, the toggle leaves it as the
            // only active source.
            changeActive();
        }
        GameObject.FindGameObjectWithTag("CheckerController")
            .GetComponent<ChecksControllerScript>().PropagateEnergy();
    }

    public void ChangeSprite()
    {
        if(isActive)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = activeSprite;
        }
        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = nonActiveSprite;
        }
    }
    public void changeActive()
    {
        isActive = !isActive;
        ChangeSprite();
    }
}
