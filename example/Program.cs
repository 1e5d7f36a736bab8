// The start: dotnet run --project example -- plumber|checker LEVEL, then one click a line on
// standard input ("tile 5", "source 2", "top 0", "right 1", "bottom 3").
using System;
using System.IO;

if(args.Length != 2 || args[0] != "plumber" && args[0] != "checker")
{
    Console.Error.WriteLine("usage: dotnet run --project example -- plumber|checker LEVEL");
    return 2;
}
var board = new Board(args[0], File.ReadAllText(args[1]));
Console.WriteLine(board.Show());
string click;
while((click = Console.ReadLine()?.Trim()) != null)
{
    if(click.Length > 0)
    {
        Console.WriteLine();
        Console.WriteLine("> " + click);
        Console.WriteLine(board.Click(click) ?? board.Show());
    }
}
return 0;
