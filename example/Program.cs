/*
 * Drives one Scene through six scripted checks and prints each result: the chase at the notebooks'
 * speed, standing still while seen, a flash stun and its end, static sound at timeScale 0,
 * Student2's wander, touch and clap, and a teleport. Each step only sets state and calls Run, so
 * all timing comes in 0.02-second frames.
 */
using System;
using UnityEngine;

Scene scene = new Scene();
SlenderBaldiScript sb = scene.slenderBaldi;

scene.gc.notebooks = 3;
scene.Run(1f);
Console.WriteLine($"1. Chases at {sb.currentSpeed}: 30 -> {scene.Away():0.0} away");
scene.Look(true);
scene.Run(1f);
Console.WriteLine($"2. Seen {sb.Visible}: stands at {scene.Away():0.0}");
sb.Flashed();
scene.Run(0.02f);
bool stunned = sb.spriteImage.sprite == sb.Stunned;
// StunTimer is read once, before the run, so this waits out the stun plus 0.1 s.
scene.Run(sb.StunTimer + 0.1f);
Console.WriteLine($"3. Flashed: Stunned {stunned}, later Normal {sb.spriteImage.sprite == sb.Normal}");
Time.timeScale = 0f;
scene.Run(0.02f);
bool paused = !sb.staticSound.isPlaying;
Time.timeScale = 1f;
scene.Run(0.02f);
Console.WriteLine($"4. Static paused {paused}, then playing {sb.staticSound.isPlaying}");
Console.WriteLine($"5. Student2 wanders to {scene.student.wanderTarget.position}, sees the player {scene.student.playerInSight}");
scene.Touch();
bool clap = scene.student.DougClapAnim.activeSelf;
scene.Run(8.9f);
Console.WriteLine($"   touched: clap {clap}, Baldi goes to {scene.baldi.GetComponent<UnityEngine.AI.NavMeshAgent>().destination}, 8.9 s later idle {scene.student.DougIdleSprite.activeSelf}");
scene.Look(false);
while (sb.TeleportCool <= 0f)
{
    // The player keeps 45 away, unseen.
    scene.player.position = sb.transform.position + new Vector3(45f, 0f, 0f);
    scene.Run(0.02f);
}
Console.WriteLine($"6. Teleported to {sb.transform.position}, {scene.Away():0} away, SB_Teleport {sb.audioDevice.oneShots.Contains(sb.SB_Teleport)}, Static {sb.Static.triggers.Contains("Static")}");
