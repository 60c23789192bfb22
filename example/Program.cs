/*
 * Builds the scene for the level given as the first argument, or level 0 if there is none, then
 * reads commands from standard input until it ends. The down, touch, key and up commands only
 * change the static input state. Nothing moves in the game until a wait command runs frames, and
 * then one status line is printed.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: builds the scene, runs the frames and turns typed commands into input.
public static class Program
{
    public static void Main(string[] args)
    {
        // Makes float.Parse and the 0.00 formats use a dot, whatever the machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        GameManager game = Scene.Build(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float Number(int i) => float.Parse(words[i + 1]);
            // A blank line gives no first word, so it falls into the null case and is ignored.
            switch (words.FirstOrDefault())
            {
                case "down":
                    Input.mouseHeld = true;
                    Input.mousePosition = new Vector3(Number(0), Number(1), 0);
                    break;
                case "touch":
                    // Each X Y pair makes one touch, and the new array replaces any earlier
                    // touches. With an odd count, as in touch 10 20 30, the last number is
                    // dropped.
                    Input.touches = Enumerable.Range(0, (words.Length - 1) / 2).Select(i => new Touch { position = new Vector2(Number(2 * i), Number(2 * i + 1)) }).ToArray();
                    break;
                case "key":
                    Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "up":
                    Input.mouseHeld = false;
                    Input.touches = new Touch[0];
                    Input.keysHeld.Clear();
                    break;
                case "wait":
                    // The frame count is seconds divided by deltaTime, rounded, with a minimum of
                    // one. At 0.02 s a frame, wait 1 runs 50 frames and wait 0 runs one.
                    for (int i = 0; i < Math.Max(1, Math.Round(Number(0) / Time.deltaTime)); i++)
                    {
                        Engine.Frame();
                    }
                    LevelManager manager = game.levelManager;
                    string bars = manager != null && manager.barValues != null ? string.Join(" ", manager.barValues.Select(value => value.ToString("0.00"))) : "-";
                    Console.WriteLine($"t={Time.time:0.00} level={game.level} started={GameManager.startedLevel} bars=[{bars}] cursor={UIManager.Instance.cursor.GetComponent<SpriteRenderer>().sprite.name} cover={UIManager.Instance.transitCover.color.a:0.00}");
                    break;
                case null:
                    break;
                default:
                    Console.WriteLine("commands: down X Y | touch X Y [X Y ...] | key W | up | wait S");
                    break;
            }
        }
    }
}
