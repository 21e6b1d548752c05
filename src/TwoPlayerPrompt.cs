/*
 * A menu that asks for one or two players. Pop shows it and resets the choice to Unselected. While
 * it is visible, each Update moves the highlight with throttled input and swaps the background to
 * match. Pressing A on either pad hides the menu and records the choice; pressing B hides it and
 * leaves the choice Unselected. Callers read getState once it is hidden.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor
{
    class TwoPlayerPrompt : BaseMenu
    {
        public enum MenuState{TwoPlayers,OnePlayer,Unselected};
        private MenuState mState;

        public TwoPlayerPrompt(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY) :
            base(worldMaxX, worldMinX, worldMaxY, worldMinY){
            Texture = "menuBG";
            // The size is two thirds of the world maxima, so 100 gives 66.7.
            Width = worldMaxX / 1.5f;
            Height = worldMaxY / 1.5f;
            mState = MenuState.Unselected;
        }

        public MenuState getState(){return mState;}
        public void setState(MenuState state){mState = state;}
        public void Pop(){
            TopOfAutoDrawSet();
            AddToAutoDrawSet();
            mState = MenuState.Unselected;
            hiding = false;
        }

        public override void Update(){
            if (hiding){return;}
            updateMainState();
            // If A and B are both pressed in one frame, B hides the menu first inside
            // updateMainState, then A overwrites the state with the highlighted choice.
            if (!player1.ButtonAClicked() && !player2.ButtonAClicked()){return;}
            Hide();
            switch(curIndex){
                case 0:
                    mState = MenuState.OnePlayer;
                break;
                case 1:
                    mState = MenuState.TwoPlayers;
                break;
            }
        }

        protected override void updateMainState(){
            // Input is read only once every sensRate calls, which slows the scrolling.
            ticks++;
            if (ticks == sensRate){
                ticks = 0;
                updateColors();
                if (PlayerSelectionUp()){
                    XNACS1Base.PlayACue("click");
                    curIndex--;
                    // Moving up from the first option wraps to the last one, and moving down from
                    // the last wraps to the first.
                    if (curIndex < 0){curIndex = menuList.Count-1;}
                }

                if (PlayerSelectionDown()){
                    XNACS1Base.PlayACue("click");
                    curIndex++;
                    if (curIndex > menuList.Count - 1) { curIndex = 0; }
                }
            }

            // The background image shows the highlighted option, replacing the plain menuBG set in
            // the constructor.
            if (curIndex == 1 && Texture != "menuBG2P" ){
                Texture = "menuBG2P";
            }else if (curIndex == 0 && Texture != "menuBG1P"){
                Texture = "menuBG1P";
            }
            if (player1.ButtonBClicked()|| player2.ButtonBClicked()){
                Hide();
                XNACS1Base.PlayACue("wooshdown");
                mState = MenuState.Unselected;
            }

        }

        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY){
            float midX = (worldMaxX+worldMinX)/2;
            float midY = (worldMaxY+worldMinY)/2;
            // The one-player option is added first, so index 0 maps to OnePlayer in Update.
            MenuSelection option = new MenuSelection(new Vector2(midX, midY + 3), "menuoneplayer");
            MenuSelection option2 = new MenuSelection(new Vector2(midX, midY - 3), "menutwoplayer");
            menuList.AddLast(option);
            menuList.AddLast(option2);
        }


    }
}
