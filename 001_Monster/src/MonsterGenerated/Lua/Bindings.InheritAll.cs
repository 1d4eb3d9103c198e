/*
 * Connects the Bindings instance's per-type meta objects into a hierarchy that follows the C#
 * types' base classes. InheritAll calls Inherit on one type's meta and passes the meta of its
 * base, one call per pair. The method has no branches, arguments or return value. It only reads
 * meta fields of this instance, so a child field that is still null when it runs makes that call
 * throw NullReferenceException. Pairs chain across calls, for example MalleableDistanceJoint to
 * DistanceJoint to Constraint, and each array meta points to the System.Array meta. The list is
 * not ordered parent-first, so some children are linked before their parent is linked to its own
 * base.
 */
using KeraLua;
using Lua = KeraLua.Lua;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Its whole effect is the sequence of Inherit calls below, each made on this instance's
        /// meta fields. It reads those fields and builds no metas of its own, so whatever creates
        /// the metas has to run first. The calls make no checks of their own, so running the method
        /// a second time repeats each Inherit call with the same pair.
        /// </summary>
        private void InheritAll()
        {
            // Root parents here, such as DisposableResource, GameObject, Constraint, Body,
            // CircuitNode and System.Array, never appear as the object Inherit is called on, so
            // this method gives them no parent link. SoundSystem links straight to
            // DisposableResource, one level deep.
            Monster_Sounds_SoundSystem_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // Chamber is linked to ObjectSystemContainer here, but ObjectSystemContainer is linked
            // to DisposableResource only a few calls later. The list therefore does not set a
            // parent's own link before its children's. For Chamber, GlobalObjectSystems and Level,
            // the grandparent link has not yet been set by this method when their own call runs.
            Monster_Scene_Chamber_Meta.Inherit(Monster_Scene_ObjectSystemContainer_Meta);
            // EternalFogEffect is a scene type, but its parent is the postprocessing effect meta.
            // That places it in the same family as BirthEffect, BloomFog and the other effects
            // below, not under a scene base.
            Monster_Scene_EternalFogEffect_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Scene_Layer_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Scene_GlobalObjectSystems_Meta.Inherit(Monster_Scene_ObjectSystemContainer_Meta);
            // Level shares the ObjectSystemContainer parent with Chamber and GlobalObjectSystems.
            // Its nested TileLinesToRemove type gets a separate, List-based parent near the end of
            // the non-array section.
            Monster_Scene_Level_Meta.Inherit(Monster_Scene_ObjectSystemContainer_Meta);
            Monster_Scene_Lighting_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Scene_ObjectSystem_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Scene_ObjectSystemContainer_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Scene_ParallaxLayer_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // The Tiled reader types form a two-level tree. TiledLayer sits under
            // TiledPropertyHolder, and TiledTileLayer and TiledObjectLayer sit under TiledLayer on
            // the next two calls, so a tile layer reaches TiledPropertyHolder through TiledLayer.
            // TiledLevel and TiledObject attach to TiledPropertyHolder directly.
            Monster_Scene_Reader_TiledLayer_Meta.Inherit(Monster_Scene_Reader_TiledPropertyHolder_Meta);
            Monster_Scene_Reader_TiledTileLayer_Meta.Inherit(Monster_Scene_Reader_TiledLayer_Meta);
            Monster_Scene_Reader_TiledObjectLayer_Meta.Inherit(Monster_Scene_Reader_TiledLayer_Meta);
            Monster_Scene_Reader_TiledLevel_Meta.Inherit(Monster_Scene_Reader_TiledPropertyHolder_Meta);
            Monster_Scene_Reader_TiledObject_Meta.Inherit(Monster_Scene_Reader_TiledPropertyHolder_Meta);
            // Each of these effects passes the PostprocessingEffect meta. That meta is itself
            // linked to DisposableResource partway through this run, after most of its children
            // and before ScreenFreezeEffect. Here, too, the order follows the namespaces loosely
            // rather than depth.
            Monster_Postprocessing_BirthEffect_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_BloomFog_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_CellsEffect_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_FadeOut_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_HealthFeedback_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_ImpersonationFeedback_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_LensFlare_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_LUT_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            Monster_Postprocessing_PostprocessingEffect_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Postprocessing_ScreenFreezeEffect_Meta.Inherit(Monster_Postprocessing_PostprocessingEffect_Meta);
            // PhysicsSystem is a disposable resource like the scene systems. The constraint and
            // body types below hang from Constraint and Body instead, and neither of those gets a
            // parent here.
            Monster_Physics_PhysicsSystem_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Physics_Constraints_DistanceJoint_Meta.Inherit(Monster_Physics_Constraints_Constraint_Meta);
            Monster_Physics_Constraints_FuzzyAngleJoint_Meta.Inherit(Monster_Physics_Constraints_Constraint_Meta);
            // MalleableDistanceJoint takes DistanceJoint as its parent, not Constraint. This gives
            // the deepest physics chain in the method: MalleableDistanceJoint to DistanceJoint to
            // Constraint. DistanceJoint was linked two calls earlier, so in this case the parent
            // happens to come before the child.
            Monster_Physics_Constraints_MalleableDistanceJoint_Meta.Inherit(Monster_Physics_Constraints_DistanceJoint_Meta);
            Monster_Physics_Constraints_StretchableJoint_Meta.Inherit(Monster_Physics_Constraints_Constraint_Meta);
            // The four body kinds are siblings under Body; none of them takes another as parent.
            Monster_Physics_Bodies_PlatformerBody_Meta.Inherit(Monster_Physics_Bodies_Body_Meta);
            Monster_Physics_Bodies_SegmentBody_Meta.Inherit(Monster_Physics_Bodies_Body_Meta);
            Monster_Physics_Bodies_SinglePointBody_Meta.Inherit(Monster_Physics_Bodies_Body_Meta);
            Monster_Physics_Bodies_WaterBody_Meta.Inherit(Monster_Physics_Bodies_Body_Meta);
            // BatchManager, Spritesheet and VBBatch are disposable resources.
            // GlyphedStringTranslationContext instead joins TranslationContext, a parent outside
            // the disposable family.
            Monster_Graphics_BatchManager_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Graphics_GlyphedStringTranslationContext_Meta.Inherit(Monster_Engine_TranslationContext_Meta);
            Monster_Graphics_Spritesheet_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Graphics_VBBatch_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // The two vertex-format batch types hang from VBBatch, which was linked to
            // DisposableResource on the previous call. Both therefore reach DisposableResource
            // through VBBatch.
            Monster_Graphics_VBBatchVertexPositionColorTexture_Meta.Inherit(Monster_Graphics_VBBatch_Meta);
            Monster_Graphics_VBBatchVertexPositionColorMultiTexture_Meta.Inherit(Monster_Graphics_VBBatch_Meta);
            // Model3DToSpriteConverterWorld takes GameSystem as its parent. GameSystem's own link
            // to DisposableResource comes much later, among the engine types.
            Monster_Graphics3D_Model3DToSpriteConverterWorld_Meta.Inherit(Monster_Engine_GameSystem_Meta);
            // SequenceCode is a GameObject, but its nested Sequence type is a DisposableResource,
            // and ScriptedSequence sits under that nested Sequence. So the outer type and its
            // nested types land in different branches.
            Monster_Gameplay_Sequences_SequenceCode_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Controller is the shared parent for the sequence actor controller here and for
            // PlayerControls in the input group.
            Monster_Gameplay_Sequences_SequenceActorController_Meta.Inherit(Monster_Engine_Controller_Meta);
            // From here the gameplay objects mostly pass GameObject directly. The exceptions below
            // either go through an intermediate base such as Vehicle, Corpse, Checkpoint or
            // PuzzleItem, or take DisposableResource instead of GameObject.
            Monster_Gameplay_Objects_Door_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_FloodGate_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Human_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Mech goes through Vehicle, whose link to GameObject is made later with the other
            // base objects. Mech therefore reaches GameObject in two steps.
            Monster_Gameplay_Objects_Mech_Meta.Inherit(Monster_Gameplay_Objects_BaseObjects_Vehicle_Meta);
            Monster_Gameplay_Objects_DestructibleProp_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_DotMatrixDisplay_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Fog_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Lamp_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_LightningBolt_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_RainSplashes_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_SimplePlant_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Tree_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // VerletLampStrip and VerletObject are siblings under GameObject. The user-data types
            // nested in VerletObject also go directly to GameObject, further down.
            Monster_Gameplay_Objects_VerletLampStrip_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_VerletObject_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Corpse_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // HumanCorpse goes through Corpse, which was linked by the previous call, giving
            // HumanCorpse to Corpse to GameObject.
            Monster_Gameplay_Objects_HumanCorpse_Meta.Inherit(Monster_Gameplay_Objects_Corpse_Meta);
            // HumanManager, CocoonManager and PlayerImpersonation break the pattern of their
            // neighbours. They take DisposableResource as parent, so this method never connects
            // them to GameObject.
            Monster_Gameplay_Objects_HumanManager_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Gameplay_Objects_MissileTank_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_ScoutDrone_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_SentryDrone_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_SentrySeating_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Turret_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_BlockDoor_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_CocoonManager_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Gameplay_Objects_Cocoon_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Elevator_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_ExitSign_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_GenericInteraction_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_GlassWall_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Goal and HivePlace both sit under Checkpoint, and Jammer and NuclearCore below sit
            // under PuzzleItem. Those two bases, along with Pushblock and Vehicle, are linked to
            // GameObject in the BaseObjects group further down.
            Monster_Gameplay_Objects_Goal_Meta.Inherit(Monster_Gameplay_Objects_BaseObjects_Checkpoint_Meta);
            Monster_Gameplay_Objects_GrowingTentacle_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_HivePlace_Meta.Inherit(Monster_Gameplay_Objects_BaseObjects_Checkpoint_Meta);
            Monster_Gameplay_Objects_Jammer_Meta.Inherit(Monster_Gameplay_Objects_BaseObjects_PuzzleItem_Meta);
            Monster_Gameplay_Objects_JammerReceiver_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_LaserBeam_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_LevelSummary_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Minecart_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_NuclearCore_Meta.Inherit(Monster_Gameplay_Objects_BaseObjects_PuzzleItem_Meta);
            Monster_Gameplay_Objects_NuclearCoreDispenser_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_NuclearGenerator_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Obstacle_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PalmReader_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PalmScanner_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PlainDoor_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Portal_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PowerNode_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PowerSwitch_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_RivetObstacle_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_SequenceEntrance_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_TilemapMorphMask_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_TilemapMorph_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_TooltipTrigger_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Turbine_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_UpgradeContainer_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Water_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Monster and MonsterNode are plain GameObject children here. The skill types nested
            // in Monster use a separate MonsterSkill parent later on.
            Monster_Gameplay_Objects_Monster_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_MonsterNode_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Tadpole_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_PlayerImpersonation_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // PlayerManager is a GameObject, while PlayerImpersonation on the previous call is a
            // DisposableResource.
            Monster_Gameplay_Objects_PlayerManager_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_C4_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_InstakillGrid_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_StickyBomb_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // InGameMenuStates is the only gameplay type that takes UIStates as parent, which
            // places it with the UI family rather than under GameObject.
            Monster_Gameplay_Objects_InGameMenu_InGameMenuStates_Meta.Inherit(Monster_Engine_UI_UIStates_Meta);
            // Brain is linked to GameObject here. The brain types nested inside Human,
            // MissileTank, ScoutDrone, SentryDrone, Turret, Cocoon and Tadpole, and the dummy
            // brain of a sequence, link to Brain later. They reach GameObject in two steps.
            Monster_Gameplay_Objects_Components_Brain_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Components_GateBodies_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Each of the four BaseObjects bases gets GameObject as parent. This completes the
            // two-step chains started earlier by Mech, Goal, HivePlace, Jammer and NuclearCore.
            Monster_Gameplay_Objects_BaseObjects_Checkpoint_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_BaseObjects_Pushblock_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_BaseObjects_PuzzleItem_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_BaseObjects_Vehicle_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // The logic node types, from Amp through Xor, are siblings under CircuitNode.
            // CircuitNode itself gets no parent from this method.
            Monster_Gameplay_Logic_Nodes_Amp_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_And_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_BeatLevel_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Delay_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Filter_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Nor_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Not_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Or_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Pass_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_ProgressCue_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Sequencer_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Smooth_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_State_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Sum_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Sweep_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Switch_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Threshold_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_WaitForEvent_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Logic_Nodes_Xor_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            // SRLatch and WindowTest take Compound as parent instead of CircuitNode. Compound is
            // linked to nothing here, so these two are not connected to CircuitNode by this
            // method.
            Monster_Gameplay_Logic_Nodes_Compounds_SRLatch_Meta.Inherit(Monster_Gameplay_Logic_Nodes_Compounds_Compound_Meta);
            Monster_Gameplay_Logic_Nodes_Compounds_WindowTest_Meta.Inherit(Monster_Gameplay_Logic_Nodes_Compounds_Compound_Meta);
            // Engine services such as Camera, GameSystem and the texture and render-target pools
            // are disposable resources. GameSystem's link here completes the chain started earlier
            // by Model3DToSpriteConverterWorld.
            Monster_Engine_Camera_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Engine_GameSystem_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Engine_IntermediateTexturePool_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Engine_LowResScreen_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Engine_RenderTargetPool_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // The UI types build the longest chain in the method, three steps: PopupButton to
            // Button to Selectable to UIControl. Button's link to Selectable comes after
            // PopupButton's link to Button, so this chain is also assembled child-first.
            Monster_Engine_UI_Selectable_Meta.Inherit(Monster_Engine_UI_UIControl_Meta);
            // TransparentStyle is the only child of StyleDescription, and StyleDescription itself
            // stays unlinked.
            Monster_Engine_UI_TransparentStyle_Meta.Inherit(Monster_Engine_UI_StyleDescription_Meta);
            Monster_Engine_UI_UIContainer_Meta.Inherit(Monster_Engine_UI_UIControl_Meta);
            // KeyPopupLabel and PopupLabel go through Label, and KeyPromptContainer and
            // PopupContainer go through UIContainer. Label and UIContainer each reach UIControl in
            // one more step.
            Monster_Engine_UI_Popups_KeyPopupLabel_Meta.Inherit(Monster_Engine_UI_BasicControls_Label_Meta);
            Monster_Engine_UI_Popups_KeyPromptContainer_Meta.Inherit(Monster_Engine_UI_UIContainer_Meta);
            Monster_Engine_UI_Popups_PopupButton_Meta.Inherit(Monster_Engine_UI_BasicControls_Button_Meta);
            Monster_Engine_UI_Popups_PopupContainer_Meta.Inherit(Monster_Engine_UI_UIContainer_Meta);
            Monster_Engine_UI_Popups_PopupLabel_Meta.Inherit(Monster_Engine_UI_BasicControls_Label_Meta);
            Monster_Engine_UI_BasicControls_Button_Meta.Inherit(Monster_Engine_UI_Selectable_Meta);
            Monster_Engine_UI_BasicControls_Label_Meta.Inherit(Monster_Engine_UI_UIControl_Meta);
            // The input layouts form a two-level tree under ControlsLayout. ImpersonationLayout
            // and MonsterLayout go through PlayerControlsLayout, while UIControlsLayout attaches
            // directly.
            Monster_Engine_Input_PlayerControls_Meta.Inherit(Monster_Engine_Controller_Meta);
            Monster_Engine_Input_ControlsLayouts_ImpersonationLayout_Meta.Inherit(Monster_Engine_Input_ControlsLayouts_PlayerControlsLayout_Meta);
            Monster_Engine_Input_ControlsLayouts_MonsterLayout_Meta.Inherit(Monster_Engine_Input_ControlsLayouts_PlayerControlsLayout_Meta);
            Monster_Engine_Input_ControlsLayouts_PlayerControlsLayout_Meta.Inherit(Monster_Engine_Input_ControlsLayouts_ControlsLayout_Meta);
            Monster_Engine_Input_ControlsLayouts_UIControlsLayout_Meta.Inherit(Monster_Engine_Input_ControlsLayouts_ControlsLayout_Meta);
            // The four animation types share AnimationState as parent, and AnimationState stays
            // unlinked.
            Monster_Animation_Animation3DNode_Meta.Inherit(Monster_Animation_AnimationState_Meta);
            Monster_Animation_Animation3DSystem_Meta.Inherit(Monster_Animation_AnimationState_Meta);
            Monster_Animation_AnimationNode_Meta.Inherit(Monster_Animation_AnimationState_Meta);
            Monster_Animation_AnimationSystem_Meta.Inherit(Monster_Animation_AnimationState_Meta);
            // LevelHotReload joins the disposable family, as does the nested EternalFogRenderer on
            // the next call.
            Monster_EngineSystem_LevelHotReload_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Scene_EternalFogEffect_EternalFogRenderer_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            // TileLinesToRemove gets the meta of the closed generic List of TileToRemove as its
            // parent. Its parent is therefore a list type rather than one of the engine bases, and
            // that List meta is not itself linked here.
            Monster_Scene_Level_TileLinesToRemove_Meta.Inherit(System_Collections_Generic_List_Monster_Scene_Level_TileToRemove__Meta);
            Monster_Gameplay_Sequences_SequenceCode_ScriptedSequence_Meta.Inherit(Monster_Gameplay_Sequences_SequenceCode_Sequence_Meta);
            Monster_Gameplay_Sequences_SequenceCode_DummyFollowable_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // The Sequence type nested in SequenceCode links to DisposableResource here. This
            // completes ScriptedSequence's chain, two calls after ScriptedSequence itself was
            // linked to Sequence.
            Monster_Gameplay_Sequences_SequenceCode_Sequence_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Gameplay_Objects_Human_HumanBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            // Each destructible prop blueprint, from AdBlueprint through VendingMachineBlueprint,
            // passes the PropBlueprint meta, which gets no parent here. The TV variants are
            // siblings of TVBlueprint, not its children.
            Monster_Gameplay_Objects_DestructibleProp_AdBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_BufferStopBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_CabinetBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_ComputerBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_ComputerMonitorBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_DrawerBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_EmptyJarBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_FanBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_ForkliftWreckBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_JunkyardCraneBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_JunkyardCraneClampBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_LabBurnerBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_LabGlasswareBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_LabMicroscopeBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_LabTubeRackBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_LockerBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_MainframeBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_MechWreckBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_MinecartBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_MinecartWreckBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_OfficeChairBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_OfficeDeskBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_RadioBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_ShipWindowBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_SinkBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_ToiletBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_TVBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_TVStockBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_TVNewsBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_TVCodeBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_TVNoiseBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_UrinalBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            Monster_Gameplay_Objects_DestructibleProp_VendingMachineBlueprint_Meta.Inherit(Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Meta);
            // BurnableVerletUserData takes GameObject directly rather than VerletUserData, so the
            // two user-data types are siblings in this hierarchy.
            Monster_Gameplay_Objects_VerletObject_VerletUserData_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_VerletObject_BurnableVerletUserData_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Part, nested in Corpse, goes straight to GameObject rather than to Corpse, so it is
            // a sibling of Corpse, not its child.
            Monster_Gameplay_Objects_Corpse_Part_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // PartsConfig joins SpriteAnimationPartsConfig, a parent that appears nowhere else in
            // the method.
            Monster_Gameplay_Objects_HumanAnimationClass_PartsConfig_Meta.Inherit(Monster_Gameplay_Objects_SpriteAnimationPartsConfig_Meta);
            Monster_Gameplay_Objects_MissileTank_MissileTankBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            Monster_Gameplay_Objects_ScoutDrone_ScoutDroneBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            Monster_Gameplay_Objects_SentryDrone_SentryDroneBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            Monster_Gameplay_Objects_Turret_TurretBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            Monster_Gameplay_Objects_Cocoon_HiddenBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            // GeneratorState is nested in a gameplay object, yet it takes CircuitNode as parent.
            // It therefore sits with the logic nodes, not with GameObject.
            Monster_Gameplay_Objects_NuclearGenerator_GeneratorState_Meta.Inherit(Monster_Gameplay_Logic_CircuitNode_Meta);
            Monster_Gameplay_Objects_Monster_BurnerParticleDamager_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // Each skill nested in Monster passes MonsterSkill, which has no parent link here.
            Monster_Gameplay_Objects_Monster_AtomicBreathSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_TailArmorSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_DashSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_SpikeArmorSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_KeratosisSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_TentacleVortexSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_CobwebShootingSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_LightBendingSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_EcholocationSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_GrabSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            Monster_Gameplay_Objects_Monster_ImpersonationSkill_Meta.Inherit(Monster_Gameplay_Objects_Monster_MonsterSkill_Meta);
            // JointWrapper, and TentacleBodyUserData below, are nested types that still take
            // GameObject directly.
            Monster_Gameplay_Objects_MonsterJointPool_JointWrapper_Meta.Inherit(Monster_Engine_GameObject_Meta);
            Monster_Gameplay_Objects_Tadpole_TadpoleBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            // InnerPool, nested in RenderTargetPool, is a disposable resource in its own right,
            // alongside its outer type.
            Monster_Engine_RenderTargetPool_InnerPool_Meta.Inherit(Monster_Engine_DisposableResource_Meta);
            Monster_Gameplay_Objects_Monster_GrabSkill_TentacleBodyUserData_Meta.Inherit(Monster_Engine_GameObject_Meta);
            // The dummy brain of the sequence's dummy character links straight to Brain, like the
            // other brains.
            Monster_Gameplay_Sequences_SequenceCode_WinterHeli_DummyCharacter_DummyBrain_Meta.Inherit(Monster_Gameplay_Objects_Components_Brain_Meta);
            // GenSpriteSheet, like TileLinesToRemove, gets a closed generic List meta as parent,
            // here the List of GenSprite.
            Monster_Scene_GenSpriteSheet_Meta.Inherit(System_Collections_Generic_List_Monster_Scene_GenSprite__Meta);
            // AnimationSuite and SkeletalToSprite take InternalDisposableResource, a parent
            // distinct from DisposableResource. No call here connects the two, so this method
            // never links these types to DisposableResource.
            Monster_Graphics_AnimationSuite_Meta.Inherit(Monster_Engine_InternalDisposableResource_Meta);
            Monster_Graphics3D_SkeletalToSprite_Meta.Inherit(Monster_Engine_InternalDisposableResource_Meta);
            // From here to the end, each call links an array meta to the System.Array meta,
            // whatever the element type: primitives, engine structs, XNA types, gameplay classes
            // and generic lists alike. The element type's meta is never passed, so this method
            // gives an array meta no link to its element's hierarchy.
            System_Int32_Arr_Meta.Inherit(System_Array_Meta);
            Monster_MusicLayer_Arr_Meta.Inherit(System_Array_Meta);
            System_Byte_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_RenderTargetPool_RenderTargetSlot_Arr_Meta.Inherit(System_Array_Meta);
            System_String_Arr_Meta.Inherit(System_Array_Meta);
            System_Boolean_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_CollisionBucket_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_LayerTileData_Arr_Meta.Inherit(System_Array_Meta);
            System_UInt32_Arr_Meta.Inherit(System_Array_Meta);
            // A jagged array such as UInt32[][] also links straight to System.Array, not to the
            // UInt32[] meta. The same holds for the other jagged arrays below.
            System_UInt32_Arr_Arr_Meta.Inherit(System_Array_Meta);
            // An array of a generic List is handled the same way; the List meta named in it is not
            // used as a parent.
            System_Collections_Generic_List_Monster_Gameplay_Objects_JammerReceiver__Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_ObjectTypeOrder_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_ObjectLayerDefinition_Arr_Meta.Inherit(System_Array_Meta);
            System_Collections_Generic_List_Monster_Scene_ObjectSystem__Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_PathFollower_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_PathfinderNode_Arr_Meta.Inherit(System_Array_Meta);
            // XNA framework structs such as Vector2, Color, Vector4 and Matrix get array metas on
            // the same footing as engine types.
            Microsoft_Xna_Framework_Vector2_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Segment_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_TileData_Arr_Meta.Inherit(System_Array_Meta);
            System_Single_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Handle_Arr_Meta.Inherit(System_Array_Meta);
            Microsoft_Xna_Framework_Color_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_Sprite_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_SpriteCollection_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_BatchLayer_Arr_Meta.Inherit(System_Array_Meta);
            System_Int16_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MutableSpriteAnimation_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Lighting_Light_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Sequences_Credits_CreditsElement_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Animation_AnimationState_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_FloatRect_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Arr_Meta.Inherit(System_Array_Meta);
            System_Collections_Generic_List_Monster_Gameplay_Objects_DestructibleProp__Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_LocToken_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Lamp_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Constraints_DistanceJoint_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Logic_Nodes_State_Arr_Meta.Inherit(System_Array_Meta);
            // Constraint[] and DistanceJoint[] each point only to System.Array. C# array
            // covariance, where a DistanceJoint[] can be used as a Constraint[], is not mirrored
            // by any link between these two metas.
            Monster_Physics_Constraints_Constraint_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_PhysicalPoint_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Bodies_SinglePointBody_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_HumanSpritesheets_Arr_Meta.Inherit(System_Array_Meta);
            Microsoft_Xna_Framework_Vector4_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_VerletObject_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Constraints_MalleableDistanceJoint_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_ObstacleConfig_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PowerSwitchSettings_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Bodies_SegmentBody_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterNode_DecorationTentacle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterNode_MovementTentacle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Sounds_SoundDescription_Arr_Meta.Inherit(System_Array_Meta);
            // MonsterSkill[] joins System.Array while the MonsterSkill meta itself stays without a
            // parent, so element and array hierarchies remain separate.
            Monster_Gameplay_Objects_Monster_MonsterSkill_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SkillUpgradeType_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterSkillDisplayedTexts_SkillDisplayConfig_Arr_Meta.Inherit(System_Array_Meta);
            System_Double_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_GlyphSprite_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_ButtonGlyphDefinition_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_ButtonGlyphDefinition_Arr_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_ControllerVendorCode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_GameKeyCode_Arr_Meta.Inherit(System_Array_Meta);
            Microsoft_Xna_Framework_Input_Keys_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_KeyCombinationEntry_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Lighting_Light_LightVertex_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Monster_SpikeArmorSkill_Spikes_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_BodyObjectHandle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_EcholocationResponse_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Monster_GrabObjectHandle_Arr_Meta.Inherit(System_Array_Meta);
            // The remaining integer widths, signed byte and the two 64-bit types, follow the same
            // pattern as Int32 and Byte above.
            System_SByte_Arr_Meta.Inherit(System_Array_Meta);
            System_Int64_Arr_Meta.Inherit(System_Array_Meta);
            System_UInt64_Arr_Meta.Inherit(System_Array_Meta);
            // GenSpriteSheet[][] is listed before GenSpriteSheet[]. Both pass System.Array and
            // neither is the other's parent here, so their relative order builds no chain.
            Monster_Scene_GenSpriteSheet_Arr_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_GenSpriteSheet_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_AnimationSuiteEntry_Arr_Meta.Inherit(System_Array_Meta);
            Microsoft_Xna_Framework_Matrix_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics3D_Bone_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics3D_AnimationClipData_Arr_Meta.Inherit(System_Array_Meta);
            System_String_Arr_Arr_Meta.Inherit(System_Array_Meta);
            System_Byte_Arr_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Localization_ParamEvaluator_Arr_Meta.Inherit(System_Array_Meta);
            // Body[] sits apart from SegmentBody[] and SinglePointBody[] earlier, and each of them
            // links only to System.Array.
            Monster_Physics_Bodies_Body_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_LevelGeneratorConfig_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_ChamberDecal_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_AmbientSound_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_ParallaxLayer_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_HivePlace_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_EternalFog_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Water_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Chamber_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_LookGenerator_Context_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_ObjectSystem_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledObjectProperty_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledLayer_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledObject_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledChunk_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_TiledObject_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTileSets_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_TiledTileLayer_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledVector2_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_Reader_RawTiledTile_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_StaticWallCollider_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_CollisionBucket_Edge_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Bodies_BodyCollision_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_Bodies_WallCollision_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_RaycastResult_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Physics_PhysicsSystem_CollisionPair_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_FastSpriteBatch_SpriteSheet_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_KeyCombinationEntryVariants_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_GlyphedString_Part_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_VertexPositionColorMultiTexture_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Sequences_SequenceCode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Animation_AnimationNode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_DestructibleProp_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_DotMatrixDisplay_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Fog_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_LightningBolt_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_RainSplashes_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SimplePlant_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SimplePlant_Plant_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Tree_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_VerletLampStrip_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Human_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Mech_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MissileTank_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_ScoutDrone_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SentryDrone_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SentrySeating_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Turret_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_BlockDoor_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Door_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Elevator_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_ExitSign_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_FloodGate_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_GenericInteraction_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_GlassWall_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Goal_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_GrowingTentacle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Jammer_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_JammerReceiver_Arr_Meta.Inherit(System_Array_Meta);
            // GameObject[] is one more sibling under System.Array. The arrays of specific gameplay
            // objects around it, such as Door[] or Turret[], are not linked to it.
            Monster_Engine_GameObject_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_LaserBeam_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_LevelSummary_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Minecart_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_NuclearCore_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_NuclearCoreDispenser_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_NuclearGenerator_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PalmReader_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PalmScanner_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PlainDoor_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Portal_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PowerNode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_PowerSwitch_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_RivetObstacle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_SequenceEntrance_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_TilemapMorph_Arr_Meta.Inherit(System_Array_Meta);
            // TileToRemove[] matches the element type of the List used as TileLinesToRemove's
            // parent earlier, but the two metas are not linked to each other.
            Monster_Scene_Level_TileToRemove_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_AABB_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_TooltipTrigger_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Turbine_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_UpgradeContainer_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterNode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterJointPool_JointWrapper_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_MonsterNode_Adhesive_Arr_Meta.Inherit(System_Array_Meta);
            // Monster[] sits among the other gameplay arrays, and like them its only parent is
            // System.Array.
            Monster_Gameplay_Objects_Monster_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_C4_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_InstakillGrid_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_StickyBomb_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_BaseObjects_PassengerHandle_Arr_Meta.Inherit(System_Array_Meta);
            // Arrays of base types such as CircuitNode, PostprocessingEffect, UIControl and
            // Selectable likewise get only the System.Array parent.
            Monster_Gameplay_Logic_CircuitNode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_CameraSweep_SweepPoint_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Postprocessing_PostprocessingEffect_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_UI_UIControl_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_UI_Selectable_Arr_Meta.Inherit(System_Array_Meta);
            // The arrays for raw input state, key combinations and key-binding fields are listed
            // together, and each takes the System.Array parent.
            Monster_Engine_Input_RawInputState_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_KeyCombinationNode_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Input_KeyCombinationState_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Engine_Configuration_KeyBindingField_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Animation_AnimationEventEntry_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Animation_AnimationSkin_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Animation_AnimationConnection_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Obstacle_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Gameplay_Objects_Monster_SpikeArmorSkill_AttachedSpike_Arr_Meta.Inherit(System_Array_Meta);
            // SingleSpriteFile[], ArrangedSpritesFile[] and SpritesFile[] are siblings; none of
            // them is chained to another here.
            Monster_Graphics_SingleSpriteFile_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_ArrangedSpritesFile_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics_SpritesFile_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Scene_GenSprite_Arr_Meta.Inherit(System_Array_Meta);
            Monster_Graphics3D_AnimationClipData_BoneReference_Arr_Meta.Inherit(System_Array_Meta);
            // This is the final call, for the keyframe arrays nested in AnimationClipData. A newly
            // bound type that gets no line in this method receives no parent link from InheritAll.
            Monster_Graphics3D_AnimationClipData_Keyframe_Arr_Meta.Inherit(System_Array_Meta);
        }
    }
}
