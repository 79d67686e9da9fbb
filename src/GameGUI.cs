/*
 * Draws the in-game HUD on each GUI pass: a pause button and two field backgrounds, whose skin and
 * textures the constructor loads once from Resources. OnGUI reads the static pause and game-over
 * flags of GamePlayScript to grey out the controls. It then draws through the offset helpers,
 * which shrink or grow each asset by a percentage of its native size before passing it to
 * Utils.getX and Utils.getY. A click on the pause button raises Button_Pause_OnClick, so a handler
 * must be subscribed before the first click.
 */
using UnityEngine;

public class GameGUI
{
    #region events
    public delegate void OnClickEvent();
    public event OnClickEvent Button_Pause_OnClick;
    #endregion

    #region GUI texture
    public GUISkin skin_gameplay_button_pause;
    public Texture2D texture_gameplay_field_coin;
    public Texture2D texture_gameplay_field_cash;
    public int timer_offsetX;
    #endregion

    public GameGUI()
    {
        skin_gameplay_button_pause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Pause", typeof(GUISkin));
        texture_gameplay_field_coin = (Texture2D)Resources.Load("GamePlay/field_coin", typeof(Texture2D));
        texture_gameplay_field_cash = (Texture2D)Resources.Load("GamePlay/field_score", typeof(Texture2D));

    }

    public void OnGUI()
    {
        // While the game is paused or over, GUI.Button returns false, so the pause event cannot
        // fire again from this screen.
        if (GamePlayScript.isGamePaused || GamePlayScript.isGameOver)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }

        // The -10 offsets draw the button ten percent smaller than its skin background in each
        // direction.
        if (DrawButton(Utils.getX(720), Utils.getY(20), skin_gameplay_button_pause, -10, -10))
        {
            Button_Pause_OnClick();
        }

        DrawBackground(Utils.getX(0), Utils.getY(70), texture_gameplay_field_cash, -5, -5);
        DrawBackground(Utils.getX(0), Utils.getY(130), texture_gameplay_field_coin, -5, -5);

        // Restored so that GUI code drawn after this call is not left disabled.
        GUI.enabled = true;
    }

    #region handle normal texture
    private bool DrawButton(float x, float y, GUISkin skin_)
    {
        GUI.skin = skin_;
        return GUI.Button(new Rect(x, y, skin_.button.normal.background.width, skin_.button.normal.background.height), "");
    }

    private void DrawBackground(float x, float y, Texture2D texture_)
    {
        GUI.DrawTexture(new Rect(x, y, texture_.width, texture_.height), texture_);
    }
    #endregion

    #region handle offseted texture
    private bool DrawButton(float x, float y, GUISkin skin_, float offsetX, float offsetY)
    {
        // Offsets are percentages of the native size. For a 100-pixel-wide background with offsetX
        // -10, this gives 100 * -10 / 100 = -10, so a width of 90 goes to Utils.getX.
        offsetX = skin_.button.normal.background.width * offsetX / 100;
        offsetY = skin_.button.normal.background.height * offsetY / 100;

        GUI.skin = skin_;
        return GUI.Button(new Rect(x, y, Utils.getX(skin_.button.normal.background.width + offsetX), Utils.getY(skin_.button.normal.background.height + offsetY)), "");
    }

    private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
    {
        // Same percentage rule as the button helper: a 200-pixel texture with -5 becomes 190 wide
        // before scaling.
        offsetX = texture_.width * offsetX / 100;
        offsetY = texture_.height * offsetY / 100;

        GUI.DrawTexture(new Rect(x, y, Utils.getX(texture_.width + offsetX), Utils.getY(texture_.height + offsetY)), texture_);
    }
    #endregion
}
