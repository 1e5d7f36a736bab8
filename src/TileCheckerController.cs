using UnityEngine;

public class TileCheckerController : MonoBehaviour
{
    public Sprite activeSprite;
    public Sprite nonActiveSprite;
    public bool isActive = false;
    public int[] sides = new int[4];
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Turns the z rotation into a quarter-turn count 0..3 used as an index into sides. The +1
    /// absorbs angles read just under a multiple of 90, e.g. 269.99 truncates to 269, and (269 + 1)
    /// / 90 = 3, and the % 4 turns 359.99 into 0. Any rotation other than a multiple of 90 gives an
    /// unreliable index.
    /// </summary>
    public int getTopSide()
    {
        return((((int)this.gameObject.transform.rotation.eulerAngles.z+1)/90)%4);
    }
    public int getTopSideConnection()
    {
        return sides[getTopSide()];
    }
    /// <summary>
    /// sides is read clockwise from the current top, so the right side is one step further on,
    /// wrapping with % 4.
    /// </summary>
    public int getRightSideConnection()
    {
        return sides[(getTopSide()+1)%4];
    }
    public int getBottomSideConnection()
    {
        return sides[(getTopSide()+2)%4];
    }
    public int getLeftSideConnection()
    {
        return sides[(getTopSide()+3)%4];
    }

    /// <summary>
    /// Clicking a checker tile does not rotate it; it only recomputes power.
    /// </summary>
    private void OnMouseDown()
    {
        GameObject.FindGameObjectWithTag("CheckerController").GetComponent<ChecksControllerScript>().PropagateEnergy();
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
