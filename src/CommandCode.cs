/*
 * Defines the command codes as an enum of 114 members, each tagged with a CommandAttribute that
 * carries an upper-case text. No member is given an explicit value, so each one's integer is its
 * position counted from zero: Attack is 0 and View_Opp_WaitingRoom is 113. The attribute text
 * often equals the member name with underscores and case dropped, but many members differ, so the
 * member name cannot stand in for the attribute text.
 */
namespace WSBuilder
{
    /// <summary>
    /// Inserting or reordering members shifts the integer of every member after the change; for
    /// example, adding one member before Draw would move Draw from 24 to 25, so any integer stored
    /// outside this enum would then map to a different member.
    /// </summary>
    public enum CommandCode
    {
        [CommandAttribute("ATTACK")]
        Attack,
        [CommandAttribute("BAND")]
        Band,
        [CommandAttribute("CALL")]
        Call,
        [CommandAttribute("CHANGEPIC")]
        ChangePic,
        [CommandAttribute("CLIMAXNULLIFY")]
        ClimaxNullify,
        [CommandAttribute("COUNTER")]
        Counter,
        [CommandAttribute("COUNTERATK")]
        CounterATK,
        [CommandAttribute("CANCELCOUNTER")]
        CancelCounter,
        [CommandAttribute("CANCELBAND")]
        CancelBand,
        /// <summary>
        /// The text CANCELATTACK belongs to CancelAttackSentByOthers; no member is named
        /// CancelAttack, so a lookup by member name for that text finds nothing.
        /// </summary>
        [CommandAttribute("CANCELATTACK")]
        CancelAttackSentByOthers,
        [CommandAttribute("CANCELCALL")]
        CancelCall,
        [CommandAttribute("CANCELCOUNTERATK")]
        CancelCounterAtk,
        [CommandAttribute("CANCELMOVE")]
        CancelMove,
        [CommandAttribute("CANCELSRMOVE")]
        CancelSoulRiser,
        [CommandAttribute("CANCELSTAGEADD")]
        CancelStageAdd,
        [CommandAttribute("CANCELTRANSFORM")]
        CancelTransform,
        [CommandAttribute("CANCELUBER")]
        CancelUber,
        /// <summary>
        /// To_Clock (value 17) is tagged CLOCK, while the member actually named Clock (value 42) is
        /// tagged PREPARE, so matching by name and matching by attribute text pick different
        /// members here.
        /// </summary>
        [CommandAttribute("CLOCK")]
        To_Clock,
        [CommandAttribute("CLOCKTOMEMORY")]
        ClockToMemory,
        [CommandAttribute("CLOCKTOWAITINGROOM")]
        ClockToWaitingRoom,
        [CommandAttribute("DEMAGATTACK")]
        DemageAttack,
        [CommandAttribute("DOOR")]
        Door,
        [CommandAttribute("DOORCONFIRM")]
        DoorConfirm,
        [CommandAttribute("DOORFAIL")]
        DoorFail,
        [CommandAttribute("DRAW")]
        Draw,
        [CommandAttribute("DRAWAFTERWR")]
        DrawAfterWR,
        /// <summary>
        /// ToMemory (value 26) is tagged DROP, while MEMORY belongs to To_Memory (value 51); the
        /// two names look alike but carry unrelated texts.
        /// </summary>
        [CommandAttribute("DROP")]
        ToMemory,
        /// <summary>
        /// This pair carries CHARDEMAGE texts and the BackDoor_Damage pair below carries DOORDEMAGE
        /// texts, neither of which can be built from the member names.
        /// </summary>
        [CommandAttribute("CHARDEMAGE")]
        Ex_Damage,
        [CommandAttribute("CHARDEMAGECANCEL")]
        Ex_Damage_Cancel,
        [CommandAttribute("INVERT")]
        Invert,
        [CommandAttribute("RESIST")]
        Resist,
        [CommandAttribute("SOULRISER")]
        SoulRiser,
        [CommandAttribute("SRATTACK")]
        SRAttack,
        [CommandAttribute("STAGESOUL")]
        StageSoul,
        [CommandAttribute("STAGEBATTON")]
        StageBatton,
        [CommandAttribute("MOVE")]
        StageMove,
        [CommandAttribute("TRANSFORM")]
        Transform,
        [CommandAttribute("TRASH")]
        To_WaitingRoom,
        [CommandAttribute("UBER")]
        Uber,
        [CommandAttribute("HIT")]
        Hit,
        [CommandAttribute("LEVEL")]
        To_Level,
        [CommandAttribute("TURNEND")]
        TurnEnd,
        /// <summary>
        /// Clock is tagged PREPARE, not CLOCK; the CLOCK text is already taken by To_Clock above,
        /// and each text appears on only one member.
        /// </summary>
        [CommandAttribute("PREPARE")]
        Clock,
        [CommandAttribute("ADDLVLUP")]
        LvUpAdd,
        [CommandAttribute("HAND")]
        To_Hand,
        /// <summary>
        /// PushSoulRiser is tagged DIRECTATTACK, another member whose text shares no word with its
        /// name.
        /// </summary>
        [CommandAttribute("DIRECTATTACK")]
        PushSoulRiser,
        [CommandAttribute("STAGE")]
        To_Stage,
        [CommandAttribute("DOORDEMAGE")]
        BackDoor_Damage,
        [CommandAttribute("DOORDEMAGECANCEL")]
        BackDoor_Damage_Cancel,
        /// <summary>
        /// Draw_X_Card (value 49) is separate from Draw (value 24) and from Draw_Card (value 75)
        /// further down; all three have their own texts and integers.
        /// </summary>
        [CommandAttribute("DRAW_X_CARD")]
        Draw_X_Card,
        [CommandAttribute("STOCK")]
        To_Stock,
        [CommandAttribute("MEMORY")]
        To_Memory,
        [CommandAttribute("BACKUP")]
        BackUp,
        [CommandAttribute("CALL_FROM_WR")]
        Call_From_WR,
        /// <summary>
        /// From Add_Card (value 54) to the end, the texts use underscores between words and run in
        /// roughly alphabetical order, whereas most texts above join their words without a
        /// separator.
        /// </summary>
        [CommandAttribute("ADD_CARD")]
        Add_Card,
        [CommandAttribute("CAN_I_JOIN")]
        Can_I_Join,
        [CommandAttribute("CANCEL_DAMAGE")]
        Cancel_Damage,
        [CommandAttribute("CANT_JOIN_ROOM_FULL")]
        Cant_Join_Room_Full,
        [CommandAttribute("CARD_SEND_TO_DECK_BOTTOM")]
        Card_Send_To_Deck_Bottom,
        [CommandAttribute("CARD_SEND_TO_DECK_TOP")]
        Card_Send_To_Deck_Top,
        [CommandAttribute("CARD_SEND_TO_LEVEL")]
        Card_Send_To_Level,
        [CommandAttribute("CHARACTER_CHANGE_ZONE")]
        Character_Change_Zone,
        /// <summary>
        /// Character_Play (value 62) and Play_Charater (value 83) further down are distinct members
        /// with distinct texts, CHARACTER_PLAY and PLAY_CHARATER.
        /// </summary>
        [CommandAttribute("CHARACTER_PLAY")]
        Character_Play,
        [CommandAttribute("CHARACTER_SEND_TO_CLOCK")]
        Character_Send_To_Clock,
        [CommandAttribute("CHARACTER_SEND_TO_HAND")]
        Character_Send_To_Hand,
        [CommandAttribute("CHARACTER_SEND_TO_MEMORY")]
        Character_Send_To_Memory,
        [CommandAttribute("CHARACTER_SEND_TO_STOCK")]
        Character_Send_To_Stock,
        [CommandAttribute("CHARACTER_SEND_TO_WAITING")]
        Character_Send_To_Waiting,
        [CommandAttribute("CHECK_STATUS")]
        Check_Status,
        [CommandAttribute("CLIMAX_PHASE")]
        Climax_Phase,
        [CommandAttribute("DAMAGE_ONE")]
        Damage_One,
        [CommandAttribute("DAMAGE_TO_CLOCK")]
        Damage_To_Clock,
        [CommandAttribute("DICE_RESULT")]
        Dice_Result,
        [CommandAttribute("DICEOUT")]
        Diceout,
        [CommandAttribute("DISCARD_ALL_HAND")]
        Discard_All_Hand,
        [CommandAttribute("DRAW_CARD")]
        Draw_Card,
        [CommandAttribute("DRAW_CARD_WITHOUTH_EFFECT")]
        Draw_Card_Withouth_Effect,
        /// <summary>
        /// End_Turn (END_TURN) and TurnEnd (TURNEND) above are two separate members, so code
        /// handling one of these texts does not receive the other.
        /// </summary>
        [CommandAttribute("END_TURN")]
        End_Turn,
        [CommandAttribute("EVENEMENT_PHASE")]
        Evenement_Phase,
        [CommandAttribute("FIRST_TURN")]
        First_Turn,
        [CommandAttribute("LEVEL_UP")]
        Level_Up,
        [CommandAttribute("MY_INFO")]
        My_Info,
        [CommandAttribute("OK_TO_JOIN")]
        OK_to_Join,
        [CommandAttribute("PLAY_CHARATER")]
        Play_Charater,
        [CommandAttribute("RE_ROLL")]
        Re_Roll,
        [CommandAttribute("READY")]
        Ready,
        [CommandAttribute("RECEIVED_DECK")]
        Received_Deck,
        [CommandAttribute("REDRAW")]
        Redraw,
        [CommandAttribute("REST")]
        Rest,
        [CommandAttribute("REST_CARD")]
        Rest_Card,
        [CommandAttribute("RETURN_ALL_DECK")]
        Return_All_Deck,
        [CommandAttribute("REVEAL_ALL_HAND")]
        Reveal_All_Hand,
        [CommandAttribute("REVEAL_TOP")]
        Reveal_Top,
        [CommandAttribute("REVERSE")]
        Reverse,
        [CommandAttribute("REVERSE_CARD")]
        Reverse_Card,
        [CommandAttribute("ROLL_DICE")]
        Roll_Dice,
        [CommandAttribute("SEND_MESSAGE")]
        Send_Message,
        [CommandAttribute("SHUFFLE")]
        Shuffle,
        [CommandAttribute("STAND_ALL")]
        Stand_All,
        [CommandAttribute("START_GAME")]
        Start_Game,
        [CommandAttribute("TAKE_DAMAGE")]
        Take_Damage,
        [CommandAttribute("TO_BOTTOMDECK")]
        To_BottomDeck,
        [CommandAttribute("TO_TOPDECK")]
        To_TopDeck,
        [CommandAttribute("TRIGGER")]
        Trigger,
        [CommandAttribute("TRIGGER_ONE")]
        Trigger_One,
        [CommandAttribute("UPDATE_POWER_CHARACTER")]
        Update_Power_Character,
        [CommandAttribute("USE_CLIMAX")]
        Use_Climax,
        [CommandAttribute("USE_EVENT")]
        Use_Event,
        [CommandAttribute("VIEW_MY_DECK")]
        View_My_Deck,
        [CommandAttribute("VIEW_MY_MEMORY")]
        View_My_Memory,
        [CommandAttribute("VIEW_MY_STOCK")]
        View_My_Stock,
        [CommandAttribute("VIEW_MY_WAITINGROOM")]
        View_My_WaitingRoom,
        [CommandAttribute("VIEW_OPP_MEMORY")]
        View_Opp_Memory,
        /// <summary>
        /// View_Opp_WaitingRoom is the last member, at value 113; adding new members after it is
        /// the only kind of change that keeps every existing integer the same.
        /// </summary>
        [CommandAttribute("VIEW_OPP_WAITINGROOM")]
        View_Opp_WaitingRoom
    }
}
