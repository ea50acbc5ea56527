/*
 * Drives a two-replica dialog through the dialog manager in a saved game and checks it click by
 * click. It checks the text, which side holds the speaker, the sounds played, that the finish
 * callback runs once and that the dialog's name is saved as completed. After a restart on the same
 * save, showing the dialog again only runs the callback. Character builds each speaker prefab and
 * can give it its own voice sound type.
 */
using System.Collections.Generic;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.DialogSystem;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using Assets.Prefabs;
using UnityEngine;
using Xunit;

public class DialogTests
{
    [Fact]
    public void ADialogShowsItsReplicasOnClicksAndIsSavedAsCompleted()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100);
        // The config is built in memory, and its name is the value the save records as completed.
        DialogConfig dialog = ScriptableObject.CreateInstance<DialogConfig>();
        dialog.name = "FirstMeeting";
        dialog.Replics = new List<ReplicContent>
        {
            new ReplicContent { ReplicText = "Привет!", Side = ReplicSide.Left, SoundType = ReplicSoundType.NormalPupil, CharacterViewPrefab = Character("Pupil", null) },
            new ReplicContent { ReplicText = "Здравствуй.", Side = ReplicSide.Right, SoundType = ReplicSoundType.NormalTeacher, CharacterViewPrefab = Character("Teacher", ReplicSoundType.HappyTeacher) },
        };
        int completed = 0;
        // Startup sounds are cleared so that index 0 is the dialog start sound and index 1 is the
        // first replica's voice.
        game.Sounds.Clear();

        AllServices.Container.Single<IDialogManager>().ShowDialog(dialog, () => completed++);

        Assert.Equal("Привет!", game.Text("ReplicText"));
        Assert.NotNull(game.Find<Transform>("LeftCharacterRoot").GetComponentInChildren<DialogCharacter>());
        Assert.Equal(game.Audio.StartDialogSound, game.Sounds[0]);
        Assert.Contains(game.Sounds[1], game.Audio.PupilNormal);

        game.Do("click DialogReplic(Clone)");
        Assert.Equal("Здравствуй.", game.Text("ReplicText"));
        // The second replica is on the right, so the left root no longer holds a character.
        Assert.Null(game.Find<Transform>("LeftCharacterRoot").GetComponentInChildren<DialogCharacter>());
        Assert.NotNull(game.Find<Transform>("RightCharacterRoot").GetComponentInChildren<DialogCharacter>());
        // Three sounds in all means the start sound is not played again for the second replica.
        Assert.Equal(3, game.Sounds.Count);
        // The teacher's replica asks for NormalTeacher, yet the clip comes from TeacherHappy, the
        // sound type set on the character itself.
        Assert.Contains(game.Sounds[2], game.Audio.TeacherHappy);

        game.Do("click DialogReplic(Clone)");
        Assert.False(game.IsActive("DialogReplic(Clone)"));
        // Clicking past the last replica closes the view and runs the callback once.
        Assert.Equal(1, completed);

        AllServices.Container.Single<ISaveLoadService>().SaveProgress();
        Assert.Contains("FirstMeeting", game.SavedProgress.CompletedDialogs);

        using GameSession again = game.Restart();
        int completedAgain = 0;
        AllServices.Container.Single<IDialogManager>().ShowDialog(dialog, () => completedAgain++);
        // For an already completed dialog the callback runs at once and no replica view opens.
        Assert.Equal(1, completedAgain);
        Assert.False(again.IsActive("DialogReplic(Clone)"));
    }

    private static DialogCharacter Character(string name, ReplicSoundType? ownVoice) =>
        Prefab.Create(() =>
        {
            GameObject view = new GameObject(name, typeof(DialogCharacter));
            // With ownVoice null the character has no voice component, and the replica's own
            // SoundType is heard, as with the pupil.
            if (ownVoice != null)
                view.AddComponent<DialogVoiceSoundComponent>().Set("_replicSoundType", ownVoice.Value);
            return view;
        }).GetComponent<DialogCharacter>();
}
