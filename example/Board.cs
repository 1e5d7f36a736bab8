// The host's part that a Unity scene does for the two boards: it creates the objects, fills each
// script's fields, sends Start, delivers a click as OnMouseDown and shows what the sprites show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Board
{
    readonly bool plumber;
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// kind is "plumber" or "checker". level is 4 lines, the top row first: the row's left source
    /// (1 = active), then its 4 tiles' sides clockwise from the top (1 = open), e.g.
    /// "1 0101 0101 0011 0000".
    /// </summary>
    public Board(string kind, string level)
    {
        plumber = kind == "plumber";
        var rows = level.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        var tiles = new GameObject[16];
        var sources = new GameObject[4];
        var topOutlets = new GameObject[4];
        var rightOutlets = new GameObject[4];
        var bottomOutlets = new GameObject[4];
        for(var row = 0; row < 4; row++)
        {
            var fields = rows[row].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var source = Add<StartEnergyTileController>("source " + row, fields[0] == "1");
            source.isSource = true;
            sources[row] = source.gameObject;
            for(var column = 0; column < 4; column++)
            {
                var name = "tile " + (row * 4 + column);
                dynamic tile = plumber ? Add<TilePlumberController>(name, false) : Add<TileCheckerController>(name, false);
                tile.sides = fields[column + 1].Select(side => side - '0').ToArray();
                tiles[row * 4 + column] = tile.gameObject;
            }
            rightOutlets[row] = Add<StartEnergyTileController>("right " + row, false).gameObject;
        }
        for(var column = 0; column < 4; column++)
        {
            topOutlets[column] = Add<StartEnergyTileController>("top " + column, false).gameObject;
            bottomOutlets[column] = Add<StartEnergyTileController>("bottom " + column, false).gameObject;
        }
        var controller = new GameObject(kind + " controller");
        controller.tag = plumber ? "PlumberController" : "CheckerController";
        dynamic script = plumber ? controller.AddComponent<PlumberController>() : controller.AddComponent<ChecksControllerScript>();
        script.tiles = tiles;
        script.LeftEnergySourceTiles = sources;
        script.topEnergyTiles = topOutlets;
        script.RightEnergyTiles = rightOutlets;
        script.bottomEnergyTiles = bottomOutlets;
        foreach(var item in objects.Values.Append(controller))
        {
            item.SendMessage("Start");
        }
    }

    public GameObject this[string name] => objects[name];

    /// <summary>
    /// Sends OnMouseDown to the object named by click ("tile 5", "source 2", "top 0", "right 1",
    /// "bottom 3"). Returns a line saying why nothing was clicked, or null.
    /// </summary>
    public string Click(string click)
    {
        if(!objects.TryGetValue(click, out var item))
        {
            return "there is no " + click;
        }
        // Only the plumber tiles have a click of their own: StartEnergyTileController's talks to the checker board.
        if(plumber && !click.StartsWith("tile "))
        {
            return "only the tiles can be clicked on the plumber board";
        }
        item.SendMessage("OnMouseDown");
        return null;
    }

    public bool IsLit(string name)
    {
        return objects[name].GetComponent<SpriteRenderer>().sprite.name == "active";
    }

    /// <summary>
    /// The top outlets, each row as its source, its tiles and its right outlet, then the bottom
    /// outlets: # for the active sprite, . for the other, each tile with its rotation in degrees.
    /// </summary>
    public string Show()
    {
        var lines = new List<string> { Outlets("top") };
        for(var row = 0; row < 4; row++)
        {
            var tiles = Enumerable.Range(row * 4, 4)
                .Select(tile => Mark("tile " + tile) + objects["tile " + tile].transform.rotation.eulerAngles.z.ToString().PadLeft(3));
            lines.Add(Mark("source " + row) + " " + string.Join(" ", tiles) + " " + Mark("right " + row));
        }
        lines.Add(Outlets("bottom"));
        return string.Join("\n", lines);
    }

    string Outlets(string edge)
    {
        return "  " + string.Join("    ", Enumerable.Range(0, 4).Select(column => Mark(edge + " " + column)));
    }

    string Mark(string name)
    {
        return IsLit(name) ? "#" : ".";
    }

    T Add<T>(string name, bool isActive) where T : MonoBehaviour, new()
    {
        var item = new GameObject(name);
        item.AddComponent<SpriteRenderer>();
        dynamic script = item.AddComponent<T>();
        script.activeSprite = new Sprite { name = "active" };
        script.nonActiveSprite = new Sprite { name = "nonActive" };
        script.isActive = isActive;
        script.ChangeSprite();
        objects.Add(name, item);
        return script;
    }
}
