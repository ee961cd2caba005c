/*
 * Keeps a 30-slot high score table in PlayerPrefs under basic_score, basic_name and basic_avatar
 * plus the slot index. Callers run CheckHighScores first, which remembers a pending score and
 * slot, then SaveLastHighScore, which writes that entry and clears the pending state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TrivialScore.
/// 
/// Manages the top scores list
/// </summary>
public class TrivialScore {

  private List<int> HighScores;
  private int LastHighScore;
  private int LastHighScorePos;

  public TrivialScore() {
    LastHighScore = 0;
    LastHighScorePos = 0;

    // Load the top scores:
    HighScores = new List<int>();

    // A slot counts as filled only when its basic_name key exists; empty slots hold 0.
    for (int i = 0; i < 30; i++) {
      if (PlayerPrefs.HasKey("basic_name" + i)) {
        HighScores.Add(PlayerPrefs.GetInt("basic_score" + i));
      } else {
        HighScores.Add(0);
      }
    }
  }

  public List<int> GetHighScores() {
    return HighScores;
  }

  /// <summary>
  /// Returns the first slot from the top that the score equals or beats, so the table is kept in
  /// descending order; while an empty slot of 0 remains, any non-negative score qualifies.
  /// </summary>
  public bool CheckHighScores(int score) {
    for (int n = 0; n < HighScores.Count; ++n) {
      if (score >= HighScores[n]) {
        LastHighScore = score;
        LastHighScorePos = n;
        return true;
      }
    }
    return false;

  }

  public void SaveLastHighScore(string name, int avatarnumber) {

    // A pending 0 is never written. Example: 90,70,50 with 60 at slot 2 becomes 90,70,60,50; the
    // last slot drops off and stored entries shift down from the end.
    if (LastHighScore != 0) {
      HighScores.Insert(LastHighScorePos, LastHighScore);
      HighScores.RemoveAt(HighScores.Count - 1);

      for (int n = HighScores.Count - 1; n > LastHighScorePos; n--) {
        PlayerPrefs.SetInt("basic_score" + n, PlayerPrefs.GetInt("basic_score" + (n - 1)));
        PlayerPrefs.SetString("basic_name" + n, PlayerPrefs.GetString("basic_name" + (n - 1)));
        PlayerPrefs.SetInt("basic_avatar" + n, PlayerPrefs.GetInt("basic_avatar" + (n - 1)));
      }

      PlayerPrefs.SetInt("basic_score" + LastHighScorePos, LastHighScore);
      PlayerPrefs.SetString("basic_name" + LastHighScorePos, name);
      PlayerPrefs.SetInt("basic_avatar" + LastHighScorePos, avatarnumber);

      Debug.Log("Guardada puntuación básica " + LastHighScorePos + " con nombre "
        + PlayerPrefs.GetString("basic_name" + LastHighScorePos) + " y puntos " + PlayerPrefs.GetInt("basic_score" + LastHighScorePos)
        + " y avatar " + PlayerPrefs.GetInt("basic_avatar" + LastHighScorePos));

    }

    LastHighScore = 0;
    LastHighScorePos = 0;
  }

}
