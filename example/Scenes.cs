// Builds the game's two scenes in code, as the editor's scenes would, and wires the public fields.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The array index is the build index: LoadScene(0) runs Menu and LoadScene(1) runs Game.
        SceneManager.scenes = new Action[] { Menu, Game };
    }

    // Scene 0: the main menu.
    public static void Menu()
    {
        // Music and splash carry tags of their own, which the tests count to check that each
        // exists only once after a series of scene loads.
        Make("music", "music").AddComponent<mainmusicscript>();
        Make("splash", "splash").AddComponent<splashscreen>();
        // The menu bean has no scripts. It is only the Player-tagged object that the start moves
        // and collides.
        Make("bean", "Player", 0, 1);
        var stand = Make("stand");
        var menu = Make("menu");
        var buttons = menu.AddComponent<mainmenumechanim>();
        buttons.standofbean = stand;
        // The animator sits on the menu object, so its triggers print as "menu: trigger ...".
        buttons.mainmenuanim = menu.AddComponent<Animator>();
        menu.AddComponent<socialmediabutton>();
        // Per the tests, the bean hitting this floor loads scene 1.
        Make("floor", "Untagged", 0, -4).AddComponent<mainmenuplay>();
    }

    // Scene 1: the game. The cup and the tile are prefabs, kept inactive so that they never run.
    public static void Game()
    {
        var bean = Make("bean", "Player");
        var swipe = bean.AddComponent<swipescript>();
        swipe.coffeebody = bean.AddComponent<Rigidbody2D>();
        swipe.tosssound = Make("tosssound").AddComponent<AudioSource>();
        var multiplier = Make("multiplier", "multi");
        var multi = multiplier.AddComponent<multiplierscript>();
        multi.multibar = multiplier.AddComponent<Image>();
        multi.multitext = multiplier.AddComponent<Text>();
        multi.multitext.text = "1";
        multi.hitsound = Make("hitsound").AddComponent<AudioSource>();
        multi.upsound = Make("upsound").AddComponent<AudioSource>();
        bean.AddComponent<beanscript>().multiscript = multi;
        Make("camera", "MainCamera").AddComponent<camerascript>().coffeebean = bean;
        var cup = Make("cup");
        // The cup is deactivated before any script is added, so Engine.Frame never starts it and
        // scene loading never wakes it. Copies made by Instantiate start active.
        cup.SetActive(false);
        cup.AddComponent<cupscript>();
        cup.AddComponent<deletecup>();
        var spawner = Make("cupspawner", "cupspawner").AddComponent<cupspawnerscript>();
        spawner.cup = cup;
        spawner.bean = bean;
        // This list starts empty and the spawner fills it; the tests expect eight cups after the
        // first frames.
        spawner.cups = new List<GameObject>();
        spawner.scoretext = Label("score", "0");
        spawner.finalscoretext = Label("finalscore", "0");
        // These labels stay blank until the game's scripts write the stored best score into them.
        spawner.highscoretext = Label("highscore", "");
        spawner.finalhighscoretext = Label("finalhighscore", "");
        Make("liquid", "liquid");
        var tile = Make("tile");
        tile.SetActive(false);
        tile.AddComponent<bgscript>().bg = tile;
        // This is the one live tile, at the origin. Instantiate copies public fields, so the
        // copy's bg still points to the inactive template tile.
        UnityEngine.Object.Instantiate(tile, Vector3.zero, new Quaternion());
        var gameover = Make("gameover");
        gameover.AddComponent<maingamemechanim>();
        // A collision with this object is how the tests end a game.
        var border = Make("deathborder", "Untagged", 0, -10).AddComponent<deathborderdetecct>();
        border.deathanim = gameover.AddComponent<Animator>();
        // The border and the spawner hold the same Text, so writes from either one show on the
        // finalscore label.
        border.finalscoretext = spawner.finalscoretext;
    }

    private static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        // The tag is set in the initializer, after the constructor has already added the object to
        // Engine.objects.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y);
        return made;
    }

    private static Text Label(string name, string text)
    {
        var label = Make(name).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
