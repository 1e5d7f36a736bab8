/*
 * Works out which cells of a 4x4 tile grid carry energy and updates their sprites to match.
 * PropagateEnergy clears every tile and every top, right and bottom edge tile, picks the start row
 * from the left-edge sources, and powers the first tile of that row if its left side is open.
 * CheckAdjacentTiles then spreads recursively through neighbours whose touching sides both have
 * connection value 1, and lights any edge tile that a powered tile opens onto.
 */
using UnityEngine;

public class ChecksControllerScript : MonoBehaviour
{
    public float moveDistance;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Cells in row-major order, index = row * 4 + column, so the left column is 0, 4, 8, 12 and
    /// the right column is 3, 7, 11, 15.
    /// </summary>
    public GameObject[] tiles= new GameObject [16];
    /// <summary>
    /// Left and right edge arrays are indexed by row, top and bottom edge arrays by column.
    /// </summary>
    public GameObject[] LeftEnergySourceTiles = new GameObject [4];
    public GameObject[] topEnergyTiles = new GameObject [4];
    public GameObject[] RightEnergyTiles = new GameObject [4];
    public GameObject[] bottomEnergyTiles = new GameObject [4];

    /// <summary>
    /// Row of the chosen left source; if no source is active, the value from the previous call is
    /// kept.
    /// </summary>
    public int activeStartTile = 0;

    public void PropagateEnergy()
    {
        foreach(var item in tiles)
        {
            item.GetComponent<TileCheckerController>().isActive = false;
            item.GetComponent<TileCheckerController>().ChangeSprite();
        }
        // Edge tiles must start inactive because CheckAdjacentTiles toggles them with changeActive
        // instead of setting them; each reached edge tile is toggled once per pass, which turns it
        // on.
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
        // Left sources are only redrawn here, not reset; if several are active, the last one in
        // the loop wins.
        for(var i = 0; i< 4; i++)
        {
            LeftEnergySourceTiles[i].GetComponent<StartEnergyTileController>().ChangeSprite();
            if(LeftEnergySourceTiles[i].GetComponent<StartEnergyTileController>().isActive)
            {
                activeStartTile = i;
            }
        }
        // The start tile is column 0 of the chosen row, e.g. row 2 gives tile 8.
        if(tiles[activeStartTile*4].GetComponent<TileCheckerController>().getLeftSideConnection() == 1)
        {
            tiles[activeStartTile*4].GetComponent<TileCheckerController>().changeActive();
            CheckAdjacentTiles(activeStartTile*4);
        }

    }


    //checks if the tile's adjacent tiles are active as well
    public bool CheckAdjacentTiles(int tileNumber)
    {
        Debug.Log("cheking adjustments for " + tiles[tileNumber].name);
        if(tileNumber > 15 || tileNumber < 0)
        return false;
        // The up neighbour is tileNumber - 4. A neighbour is powered only if both touching sides
        // are 1 and it is not yet active, and it is marked active before the recursive call, so
        // loops in the layout end and each tile is expanded at most once.
        if(tileNumber-4 >= 0 && tileNumber-4 < 16 )
        {
            if(tiles[tileNumber].GetComponent<TileCheckerController>().getTopSideConnection() == 1
            && !tiles[tileNumber-4].GetComponent<TileCheckerController>().isActive
            && tiles[tileNumber-4].GetComponent<TileCheckerController>().getBottomSideConnection() == 1)
            {
            tiles[tileNumber-4].GetComponent<TileCheckerController>().changeActive();
            CheckAdjacentTiles(tileNumber-4);
            }
        }
        else{
            if(tileNumber-4 < 0
                && tiles[tileNumber].GetComponent<TileCheckerController>().getTopSideConnection() == 1)
                {
                    // In the top row tileNumber equals the column, so it selects the matching top
                    // edge tile.
                    topEnergyTiles[tileNumber].GetComponent<StartEnergyTileController>().changeActive();
                }
        }
        // The left neighbour exists unless the tile is in column 0; the left side never lights an
        // edge tile.
        if(tileNumber > 0 && tileNumber-1 < 16 && tileNumber != 0 && tileNumber != 4 && tileNumber != 8 && tileNumber != 12)
        {
            if(tiles[tileNumber].GetComponent<TileCheckerController>().getLeftSideConnection() == 1
            && !tiles[tileNumber-1].GetComponent<TileCheckerController>().isActive
            && tiles[tileNumber-1].GetComponent<TileCheckerController>().getRightSideConnection() == 1)
            {
            tiles[tileNumber-1].GetComponent<TileCheckerController>().changeActive();
            CheckAdjacentTiles(tileNumber-1);
            }
        }
        if(tileNumber+1 > 0 && tileNumber+1 < 16 && tileNumber != 3 && tileNumber != 7 && tileNumber != 11 && tileNumber != 15)
        {
            if(tiles[tileNumber].GetComponent<TileCheckerController>().getRightSideConnection() == 1
            && !tiles[tileNumber+1].GetComponent<TileCheckerController>().isActive
            && tiles[tileNumber+1].GetComponent<TileCheckerController>().getLeftSideConnection() == 1)
            {
            tiles[tileNumber+1].GetComponent<TileCheckerController>().changeActive();
            CheckAdjacentTiles(tileNumber+1);
            }
        }
        else{
            if(tileNumber is 3 or 7 or 11 or 15 && tiles[tileNumber].GetComponent<TileCheckerController>().getRightSideConnection() == 1){
                // tileNumber / 4 is the row, e.g. tile 7 lights RightEnergyTiles[1].
                RightEnergyTiles[tileNumber/4].GetComponent<StartEnergyTileController>().changeActive();
            }
        }
        if(tileNumber+4 > 0 && tileNumber+4 < 16 )
        {
            if(tiles[tileNumber].GetComponent<TileCheckerController>().getBottomSideConnection() == 1
            && !tiles[tileNumber+4].GetComponent<TileCheckerController>().isActive
            && tiles[tileNumber+4].GetComponent<TileCheckerController>().getTopSideConnection() == 1)
            {
            tiles[tileNumber+4].GetComponent<TileCheckerController>().changeActive();
            CheckAdjacentTiles(tileNumber+4);
            }
        }
        else{
            if(tileNumber+4 > 15 
                && tiles[tileNumber].GetComponent<TileCheckerController>().getBottomSideConnection() == 1)
                {
                    // (tileNumber + 4) % 4 is the column, e.g. tile 13 gives 17 % 4 = 1.
                    bottomEnergyTiles[(tileNumber+4)%4].GetComponent<StartEnergyTileController>().changeActive();
                }
        }
        return true;
    }
}
