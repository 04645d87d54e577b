/*
 * xUnit tests that build the shared Scene, run frames and assert on the public state of
 * SlenderBaldi, Student2 and Baldi. xUnit makes a new instance for each test, so the field
 * initializer gives each test a freshly loaded scene; Time.time carries over, since LoadScene
 * leaves it alone.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// The engine's state is static: in one class, the tests run one by one.
public class JobTests
{
    Scene scene = new Scene();
    SlenderBaldiScript sb => scene.slenderBaldi;
    Student2Script student => scene.student;
    NavMeshAgent agent => student.GetComponent<NavMeshAgent>();

    [Fact]
    public void ChasesAtTheNotebooksSpeed()
    {
        scene.gc.notebooks = 2;
        scene.Run(1f);
        // Starting 30 away, about 50 frames must close about 10 units with two notebooks.
        Assert.InRange(scene.Away(), 19.5f, 20.5f);
    }

    [Fact]
    public void FreezesWhileSeen()
    {
        scene.Look(true);
        float away = scene.Away();
        scene.Run(1f);
        Assert.Equal(away, scene.Away());
    }

    [Fact]
    public void FlashStunsInAClearLine()
    {
        sb.Flashed();
        scene.Look(true);
        // The scene's wall blocks his ray, 2 units up; Student2's trigger does not.
        sb.transform.position = new Vector3(0f, 0f, -40f);
        sb.Flashed();
        Assert.Equal(0f, sb.StunTimer);
        sb.transform.position = new Vector3(30f, 0f, 0f);
        // Raised 2 units, Student2's trigger sits on the line between SlenderBaldi at x 30 and the
        // player.
        student.transform.position = new Vector3(15f, 2f, 0f);
        sb.Flashed();
        scene.Look(false);
        float away = scene.Away();
        scene.Run(1f);
        Assert.Equal(away, scene.Away());
        Assert.Same(sb.Stunned, sb.spriteImage.sprite);
        // With one frame's worth left, the next 0.02 frame ends the stun.
        sb.StunTimer = 0.01f;
        scene.Run(0.02f);
        Assert.Same(sb.Normal, sb.spriteImage.sprite);
    }

    [Fact]
    public void TeleportsFarAndUnseen()
    {
        scene.player.position = new Vector3(80f, 0f, 0f);
        scene.Run(0.02f);
        sb.TeleportTimer = 0.01f;
        scene.Run(0.02f);
        // With the player at x 80, (100,0,0) is 20 away and (-100,0,0) is 180 away; the test
        // expects the far one.
        Assert.Equal(new Vector3(-100f, 0f, 0f), sb.transform.position);
        Assert.Contains(sb.SB_Teleport, sb.audioDevice.oneShots);
        Assert.Contains("Static", sb.Static.triggers);
        Assert.InRange(sb.TeleportCool, 29.9f, 30f);
    }

    [Fact]
    public void StaticPausesWithTheGame()
    {
        Time.timeScale = 0f;
        scene.Run(0.02f);
        bool paused = !sb.staticSound.isPlaying;
        Time.timeScale = 1f;
        scene.Run(0.02f);
        Assert.True(paused && sb.staticSound.isPlaying);
    }

    [Fact]
    public void Student2WandersAndWatches()
    {
        scene.Run(10f);
        Assert.Contains(agent.destination, student.wanderer.locations);
        Assert.False(student.playerInSight);
        scene.Touch();
        Assert.True(student.playerInSight);
    }

    [Fact]
    public void Student2ClapsAndBaldiHears()
    {
        scene.Touch();
        Assert.Equal(student.transform.position, scene.baldi.GetComponent<NavMeshAgent>().destination);
        scene.Touch();
        // A touch mid-clap only slows it.
        Assert.Equal(10f, agent.speed);
        // Brackets the clap's end: still clapping 8.8 s on, done by 9 s.
        scene.Run(8.8f);
        Assert.False(student.DougIdleSprite.activeSelf);
        scene.Run(0.2f);
        Assert.True(student.DougIdleSprite.activeSelf && !student.DougClapAnim.activeSelf);
        scene.Touch();
        Assert.Equal(30f, agent.speed);
    }
}
