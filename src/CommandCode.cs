namespace WSBuilder
{
    /// <summary>
    /// Each member carries its own text in CommandAttribute, and that text often differs from the
    /// member name. Keep every attribute string distinct, or two commands would share the same
    /// text.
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
        /// This member carries "DROP". It is a different command from To_Memory, which carries
        /// "MEMORY".
        /// </summary>
        [CommandAttribute("DROP")]
        ToMemory,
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
        /// <summary>
        /// The text for moving a card to the waiting room is "TRASH", not the member name.
        /// </summary>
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
        /// This member carries "PREPARE". It is a different command from To_Clock, which carries
        /// "CLOCK".
        /// </summary>
        [CommandAttribute("PREPARE")]
        Clock,
        [CommandAttribute("ADDLVLUP")]
        LvUpAdd,
        [CommandAttribute("HAND")]
        To_Hand,
        /// <summary>
        /// This member carries "DIRECTATTACK", which does not match its name.
        /// </summary>
        [CommandAttribute("DIRECTATTACK")]
        PushSoulRiser,
        [CommandAttribute("STAGE")]
        To_Stage,
        [CommandAttribute("DOORDEMAGE")]
        BackDoor_Damage,
        [CommandAttribute("DOORDEMAGECANCEL")]
        BackDoor_Damage_Cancel,
        [CommandAttribute("DRAW_X_CARD")]
        Draw_X_Card,
        [CommandAttribute("STOCK")]
        To_Stock,
        /// <summary>
        /// HandToMemory uses this member to report a card moved to memory. ToMemory is a different
        /// command with different text.
        /// </summary>
        [CommandAttribute("MEMORY")]
        To_Memory,
        [CommandAttribute("BACKUP")]
        BackUp,
        [CommandAttribute("CALL_FROM_WR")]
        Call_From_WR
    }
}
