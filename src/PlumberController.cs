/*
 * Powers a 4x4 grid of rotatable pipe tiles from the active source on its left edge and updates
 * their sprites. PropagateEnergy first clears all tiles and the top, right and bottom edge tiles,
 * chooses the start row from the left sources, and powers column 0 of that row if its left side is
 * open. CheckAdjacentTiles floods outward depth-first through sides that are 1 on both touching
 * tiles, and lights edge tiles reached from border cells.
 */
using UnityEngine;

public class PlumberController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Runs one pass at startup so the grid shows its powered state before any click.
        PropagateEnergy();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Row-major cells: index = row * 4 + column; edge checks below rely on this layout.
    /// </summary>
    public GameObject[] tiles= new GameObject [16];
    public GameObject[] LeftEnergySourceTiles = new GameObject [4];
    public GameObject[] topEnergyTiles = new GameObject [4];
    public GameObject[] RightEnergyTiles = new GameObject [4];
    public GameObject[] bottomEnergyTiles = new GameObject [4];
    /// <summary>
    /// Row of the last active left source found; kept from the previous call when none is active.
    /// </summary>
    public int activeStartTile = 0;
    public void PropagateEnergy()
    {
        foreach(var item in tiles)
        {
            item.GetComponent<TilePlumberController>().isActive = false;
            item.GetComponent<TilePlumberController>().ChangeSprite();
        }
        // The reset matters because edge tiles are switched with changeActive, a toggle; from a
        // cleared state, the single toggle per pass leaves each reached edge on.
        foreach(var item in topEnergyTiles)
        {
            item.GetComponent<StartEnergyTileController>().isActive = false;
            item.GetComponent<StartEnergyTileController>().ChangeSprite();
        }
        foreach(var item in RightEnergyTiles)
        {
            item.GetComponent<StartEnergyTileController>().isActive = false;
            item.GetComponent<StartEnergyTileController>().ChangeSprite();
        }
        foreach(var item in bottomEnergyTiles)
        {
            item.GetComponent<StartEnergyTileController>().isActive = false;
            item.GetComponent<StartEnergyTileController>().ChangeSprite();
        }
        for(var i = 0; i< 4; i++)
        {
            LeftEnergySourceTiles[i].GetComponent<StartEnergyTileController>().ChangeSprite();
            if(LeftEnergySourceTiles[i].GetComponent<StartEnergyTileController>().isActive)
            {
                activeStartTile = i;
            }
        }
        // activeStartTile * 4 is the first cell of that row, e.g. row 3 gives tile 12.
        if(tiles[activeStartTile*4].GetComponent<TilePlumberController>().getLeftSideConnection() == 1)
        {
            tiles[activeStartTile*4].GetComponent<TilePlumberController>().changeActive();
            CheckAdjacentTiles(activeStartTile*4);
        }

    }


    //checks if the tile's adjacent tiles are active as well
    public bool CheckAdjacentTiles(int tileNumber)
    {
        Debug.Log("cheking adjustments for " + tiles[tileNumber].name);
        if(tileNumber > 15 || tileNumber < 0)
        return false;
        // A neighbour is entered only if this side and its facing side are both 1 and it is still
        // inactive; activating it before recursing stops cycles from revisiting tiles.
        if(tileNumber-4 >= 0 && tileNumber-4 < 16 )
        {
            if(tiles[tileNumber].GetComponent<TilePlumberController>().getTopSideConnection() == 1
            && !tiles[tileNumber-4].GetComponent<TilePlumberController>().isActive
            && tiles[tileNumber-4].GetComponent<TilePlumberController>().getBottomSideConnection() == 1)
            {
            tiles[tileNumber-4].GetComponent<TilePlumberController>().changeActive();
            CheckAdjacentTiles(tileNumber-4);
            }
        }
        else{
            if(tileNumber-4 < 0
                && tiles[tileNumber].GetComponent<TilePlumberController>().getTopSideConnection() == 1)
                {
                    // Top row cells have index equal to their column.
                    topEnergyTiles[tileNumber].GetComponent<StartEnergyTileController>().changeActive();
                }
        }
        // Column 0 cells have no left neighbour, and nothing is lit on that side.
        if(tileNumber > 0 && tileNumber-1 < 16 && tileNumber != 0 && tileNumber != 4 && tileNumber != 8 && tileNumber != 12)
        {
            if(tiles[tileNumber].GetComponent<TilePlumberController>().getLeftSideConnection() == 1
            && !tiles[tileNumber-1].GetComponent<TilePlumberController>().isActive
            && tiles[tileNumber-1].GetComponent<TilePlumberController>().getRightSideConnection() == 1)
            {
            tiles[tileNumber-1].GetComponent<TilePlumberController>().changeActive();
            CheckAdjacentTiles(tileNumber-1);
            }
        }
        if(tileNumber+1 > 0 && tileNumber+1 < 16 && tileNumber != 3 && tileNumber != 7 && tileNumber != 11 && tileNumber != 15)
        {
            if(tiles[tileNumber].GetComponent<TilePlumberController>().getRightSideConnection() == 1
            && !tiles[tileNumber+1].GetComponent<TilePlumberController>().isActive
            && tiles[tileNumber+1].GetComponent<TilePlumberController>().getLeftSideConnection() == 1)
            {
            tiles[tileNumber+1].GetComponent<TilePlumberController>().changeActive();
            CheckAdjacentTiles(tileNumber+1);
            }
        }
        else{
            if(tileNumber is 3 or 7 or 11 or 15 && tiles[tileNumber].GetComponent<TilePlumberController>().getRightSideConnection() == 1){
                // Row of a right-column cell, e.g. 11 / 4 = 2.
                RightEnergyTiles[tileNumber/4].GetComponent<StartEnergyTileController>().changeActive();
            }
        }
        if(tileNumber+4 > 0 && tileNumber+4 < 16 )
        {
            if(tiles[tileNumber].GetComponent<TilePlumberController>().getBottomSideConnection() == 1
            && !tiles[tileNumber+4].GetComponent<TilePlumberController>().isActive
            && tiles[tileNumber+4].GetComponent<TilePlumberController>().getTopSideConnection() == 1)
            {
            tiles[tileNumber+4].GetComponent<TilePlumberController>().changeActive();
            CheckAdjacentTiles(tileNumber+4);
            }
        }
        else{
            if(tileNumber+4 > 15 
                && tiles[tileNumber].GetComponent<TilePlumberController>().getBottomSideConnection() == 1)
                {
                    // Column of a bottom-row cell, e.g. tile 14 gives 18 % 4 = 2.
                    bottomEnergyTiles[(tileNumber+4)%4].GetComponent<StartEnergyTileController>().changeActive();
                }
        }
        
        return true;
    }
}
