using UnityEngine;

public class TilePlumberController : MonoBehaviour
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
    /// Maps the z rotation to 0..3 for indexing sides. The +1 absorbs float error below a multiple
    /// of 90, e.g. 179.99 → 179, and (179 + 1) / 90 = 2; the % 4 turns 359.99 into 0.
    /// </summary>
    public int getTopSide()
    {
        return((((int)this.gameObject.transform.rotation.eulerAngles.z+1)/90)%4);
    }
    public int getTopSideConnection()
    {
        return sides[getTopSide()];
    }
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

    private void OnMouseDown()
    {
        // Rotation must come before the recompute so the new side layout is the one used. Each
        // click adds 90 degrees; getTopSide wraps the angle to 0..3.
        this.gameObject.transform.Rotate(0,0,90);
        GameObject.FindGameObjectWithTag("PlumberController").GetComponent<PlumberController>().PropagateEnergy();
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
