/*
 * Builds and drives a multi-page wizard that groups displays into one surface on a graphics
 * adapter. InitStateMachine registers every state, event, guard and action on SM_ and then sets
 * None as the starting state. SendSMEvent feeds those events in and refreshes the current page
 * model whenever the state changes. The predicate methods below are the guards that pick each
 * transition's destination. They read adapter and page-model state shared with the rest of the
 * partial class: OSSourceChanged_, EndedInState_, the adapter index lists, SGraphicsAdapter_ and
 * the per-page models. Shown states: None, pages 0 to 7, a result page, an error page, and wait
 * states that advance on GC value events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    sealed partial class ActivityCreateMmSLS : IDisplayManagerActivity, ISLSBuilderServices
    {
        #region State Machine

        /// <summary>
        /// Must run before any SendSMEvent call, because SetInitialState comes last. Most events
        /// are registered per state with AddEvent, whose last argument lists actions run for that
        /// event. The destinations then come from AddEventGuard entries: a guard method, actions
        /// for that branch, a target state, and an extra action list that only the page 2 Continue
        /// entry uses. Within each state and event, guarded entries come first and the entry with a
        /// null guard comes last as the default route.
        /// </summary>
        private void InitStateMachine()
        {
            // Unlike the entries below, this registration names no source state, so
            // Refresh_CapabilityPanel is tied to GCValueChangesUpdated itself rather than to one
            // page.
            SM_.AddEvent((int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(), null,
                new List<ActionDelegate> { Refresh_CapabilityPanel });

            // Continue from None starts or resumes the wizard. The first three guards test whether
            // an earlier run ended in a remembered state while the OS source changed. Each of
            // those runs RestoreOldAdapter and re-enters that state, either the builder wait, the
            // result page or the builder-destroyed wait, instead of starting over.
            SM_.AddEvent((int)CreateMMSlsSMStates.None, CreateMMSlsSMStates.None.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, WaitingSLSBuilderChangedSource, new List<ActionDelegate> 
                { RestoreOldAdapter }, (int)CreateMMSlsSMStates.WaitingForSLSBuilder, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, ResultChangedSource, new List<ActionDelegate> 
                { RestoreOldAdapter }, (int)CreateMMSlsSMStates.OnResultPage, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, BackToLayoutsChangedSource, new List<ActionDelegate> 
                { RestoreOldAdapter }, (int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, null);
            // On a fresh start the first page shown depends on hardware. Page 0 is used when the
            // single adapter supports conversion. Page 1 is used when there are several desktops.
            // Otherwise PrepareLayoutTypes runs and the wizard waits for layouts.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, FreezeSLS_OK, null, (int)CreateMMSlsSMStates.OnPage0_FreezeSLS, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, ManyDesktops, null, (int)CreateMMSlsSMStates.OnPage1_SelectDesktop, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.None, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { PrepareLayoutTypes }, (int)CreateMMSlsSMStates.WaitingForLayouts, null);

            // The error and result pages only leave through End, which returns to None with no
            // cleanup action.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnErrorPage, CreateMMSlsSMStates.OnErrorPage.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnErrorPage, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);

            SM_.AddEvent((int)CreateMMSlsSMStates.OnResultPage, CreateMMSlsSMStates.OnResultPage.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnResultPage, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            // Error from the result page routes to the error page. GCValueChangesUpdated refreshes
            // the result page without changing state.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnResultPage, CreateMMSlsSMStates.OnResultPage.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnResultPage, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnResultPage, CreateMMSlsSMStates.OnResultPage.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                            new List<ActionDelegate> { Refresh_ResultPage });

            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, CreateMMSlsSMStates.OnPage0_FreezeSLS.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            // Pages 0 to 7 each register End back to None, Error to the error page, and
            // GCValueChangesUpdated with the page's own refresh action and no guard entries.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, CreateMMSlsSMStates.OnPage0_FreezeSLS.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, CreateMMSlsSMStates.OnPage0_FreezeSLS.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage0_FreezeSLS });
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, CreateMMSlsSMStates.OnPage0_FreezeSLS.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), null);
            // Continue from page 0 commits the freeze only if the user selected it on that page's
            // model; FreezeSLS runs and the result page follows. Otherwise it falls through to the
            // same desktop or layout routing used from None.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, (int)CreateMMSlsSMEvents.Continue, DoFreezeSLS, new List<ActionDelegate> 
                { FreezeSLS }, (int)CreateMMSlsSMStates.OnResultPage, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, (int)CreateMMSlsSMEvents.Continue, ManyDesktops, null, (int)CreateMMSlsSMStates.OnPage1_SelectDesktop, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage0_FreezeSLS, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { PrepareLayoutTypes }, (int)CreateMMSlsSMStates.WaitingForLayouts, null);

            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, CreateMMSlsSMStates.OnPage1_SelectDesktop.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, CreateMMSlsSMStates.OnPage1_SelectDesktop.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, CreateMMSlsSMStates.OnPage1_SelectDesktop.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage1_SelectDesktop });
            // CollectTopologyIfNeeded is attached to the Continue event itself, so it is listed
            // before the guard entries that choose between disabling desktops and preparing layout
            // types.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, CreateMMSlsSMStates.OnPage1_SelectDesktop.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), new List<ActionDelegate>
            { CollectTopologyIfNeeded });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, (int)CreateMMSlsSMEvents.Continue, DoDisableDesktops, new List<ActionDelegate> { DisableDesktops }, (int)CreateMMSlsSMStates.WaitingForDesktopsDisable, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { PrepareLayoutTypes }, (int)CreateMMSlsSMStates.WaitingForLayouts, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, CreateMMSlsSMStates.OnPage1_SelectDesktop.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            // Back from page 1 returns to page 0 when FreezeSLS_OK holds.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage1_SelectDesktop, (int)CreateMMSlsSMEvents.Back, FreezeSLS_OK, null, (int)CreateMMSlsSMStates.OnPage0_FreezeSLS, null);

            // Waiting state after DisableDesktops. Each GCValueUpdated re-checks the enabled
            // cousins. While any remain, the state loops onto itself. Once none remain,
            // PrepareLayoutTypes runs and the wizard waits for layouts.
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, CreateMMSlsSMStates.WaitingForDesktopsDisable.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, CreateMMSlsSMStates.WaitingForDesktopsDisable.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, CreateMMSlsSMStates.WaitingForDesktopsDisable.ToString(), (int)CreateMMSlsSMEvents.GCValueUpdated, CreateMMSlsSMEvents.GCValueUpdated.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, (int)CreateMMSlsSMEvents.GCValueUpdated, DesktopsNotYetDisabled, null, (int)CreateMMSlsSMStates.WaitingForDesktopsDisable, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForDesktopsDisable, (int)CreateMMSlsSMEvents.GCValueUpdated, null, new List<ActionDelegate> { PrepareLayoutTypes }, (int)CreateMMSlsSMStates.WaitingForLayouts, null);

            // Leaves on GCValueChangesUpdated, not on GCValueUpdated, which the other wait states
            // use. This event takes the wizard to page 2 without an action.
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForLayouts, CreateMMSlsSMStates.WaitingForLayouts.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForLayouts, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForLayouts, CreateMMSlsSMStates.WaitingForLayouts.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForLayouts, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForLayouts, CreateMMSlsSMStates.WaitingForLayouts.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForLayouts, (int)CreateMMSlsSMEvents.GCValueChangesUpdated, null, null, (int)CreateMMSlsSMStates.OnPage2_SelectLayout, null);

            // ClearLayoutType is attached to both End and Back on page 2, so the chosen layout
            // type is dropped whenever the user leaves the page other than forward.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage2_SelectLayout, CreateMMSlsSMStates.OnPage2_SelectLayout.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), 
                new List<ActionDelegate> { ClearLayoutType });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage2_SelectLayout, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage2_SelectLayout, CreateMMSlsSMStates.OnPage2_SelectLayout.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage2_SelectLayout, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage2_SelectLayout, CreateMMSlsSMStates.OnPage2_SelectLayout.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage2_SelectLayout });
            // Continue collects topology if needed and then always runs CreateSLSBuilder.
            // CheckBuilderError sits in the extra action slot of this transition only.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage2_SelectLayout, CreateMMSlsSMStates.OnPage2_SelectLayout.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), new List<ActionDelegate>
            { CollectTopologyIfNeeded });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage2_SelectLayout, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { CreateSLSBuilder }
                , (int)CreateMMSlsSMStates.WaitingForSLSBuilder, new List<ActionDelegate> { CheckBuilderError });
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage2_SelectLayout, CreateMMSlsSMStates.OnPage2_SelectLayout.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(),
                new List<ActionDelegate> { ClearLayoutType });
            // Back from page 2 goes to page 1 when there are several desktops, and otherwise to
            // page 0 when FreezeSLS_OK holds.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage2_SelectLayout, (int)CreateMMSlsSMEvents.Back, ManyDesktops, null, (int)CreateMMSlsSMStates.OnPage1_SelectDesktop, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage2_SelectLayout, (int)CreateMMSlsSMEvents.Back, FreezeSLS_OK, null, (int)CreateMMSlsSMStates.OnPage0_FreezeSLS, null);

            // End while waiting for the builder also clears the layout type.
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilder, CreateMMSlsSMStates.WaitingForSLSBuilder.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(),
                new List<ActionDelegate> { ClearLayoutType });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilder, CreateMMSlsSMStates.WaitingForSLSBuilder.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            // ConfigureSLSBuilder is on the event itself, so it is registered ahead of the guard
            // entries that route the wizard. While the builder is not ready the state loops. When
            // more displays are available than grid cells, page 3 lets the user pick. Otherwise
            // SelectAllDisplays runs and the wizard goes to rotation, if supported, or to
            // arrangement.
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilder, CreateMMSlsSMStates.WaitingForSLSBuilder.ToString(), (int)CreateMMSlsSMEvents.GCValueUpdated, CreateMMSlsSMEvents.GCValueUpdated.ToString(), 
                new List<ActionDelegate> { ConfigureSLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.GCValueUpdated, SLSBuilder_NotReady, null, (int)CreateMMSlsSMStates.WaitingForSLSBuilder, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.GCValueUpdated, TooManyDisplays, null, (int)CreateMMSlsSMStates.OnPage3_SelectDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.GCValueUpdated, Rotate_OK, new List<ActionDelegate> { SelectAllDisplays }, (int)CreateMMSlsSMStates.OnPage4_RotateDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilder, (int)CreateMMSlsSMEvents.GCValueUpdated, null, new List<ActionDelegate> { SelectAllDisplays }, (int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, null);

            // On pages 3, 4 and 5, End checks WaitingForSourceChange. If the OS source changed,
            // RememberWaitingForSLSBuilder runs and the builder is kept so a later Continue from
            // None can resume. Otherwise DestroySLSBuilder runs before returning to None.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, CreateMMSlsSMStates.OnPage3_SelectDisplays.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.End, WaitingForSourceChange, new List<ActionDelegate> 
                { RememberWaitingForSLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.End, null, new List<ActionDelegate> { DestroySLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            // Error from pages 3 to 5 always destroys the builder, as an action on the Error event
            // itself.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, CreateMMSlsSMStates.OnPage3_SelectDisplays.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), 
                new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, CreateMMSlsSMStates.OnPage3_SelectDisplays.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage3_SelectDisplays });
            // UnMapUnusedDisplays is an action on this Continue event, so it is attached ahead of
            // the guard entries. The wizard then goes to rotation when supported and to
            // arrangement otherwise.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, CreateMMSlsSMStates.OnPage3_SelectDisplays.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), 
                new List<ActionDelegate> { UnMapUnusedDisplays });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.Continue, Rotate_OK, null, (int)CreateMMSlsSMStates.OnPage4_RotateDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.Continue, null, null, (int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, CreateMMSlsSMStates.OnPage3_SelectDisplays.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            // Back from display selection destroys the builder and waits for its removal before
            // returning to layout selection.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage3_SelectDisplays, (int)CreateMMSlsSMEvents.Back, null, new List<ActionDelegate> 
                { DestroySLSBuilder }, (int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, null);

            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, CreateMMSlsSMStates.OnPage4_RotateDisplays.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.End, WaitingForSourceChange, new List<ActionDelegate> 
                { RememberWaitingForSLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.End, null, new List<ActionDelegate> { DestroySLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, CreateMMSlsSMStates.OnPage4_RotateDisplays.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), 
                new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, CreateMMSlsSMStates.OnPage4_RotateDisplays.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage4_RotateDisplays });
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, CreateMMSlsSMStates.OnPage4_RotateDisplays.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.Continue, null, null, (int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, CreateMMSlsSMStates.OnPage4_RotateDisplays.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            // Back from rotation returns to display selection only when there were too many
            // displays, re-mapping the unused ones that Continue from page 3 unmapped. Otherwise
            // the builder is destroyed, as from page 3.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.Back, TooManyDisplays, 
                new List<ActionDelegate> { ReMapUnusedDisplays }, (int)CreateMMSlsSMStates.OnPage3_SelectDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage4_RotateDisplays, (int)CreateMMSlsSMEvents.Back, null, new List<ActionDelegate> 
                { DestroySLSBuilder }, (int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, null);

            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, CreateMMSlsSMStates.OnPage5_ArrangeDisplays.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.End, WaitingForSourceChange, new List<ActionDelegate> 
                { RememberWaitingForSLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.End, null, new List<ActionDelegate> { DestroySLSBuilder }, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, CreateMMSlsSMStates.OnPage5_ArrangeDisplays.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), 
                new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, CreateMMSlsSMStates.OnPage5_ArrangeDisplays.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage5_ArrangeDisplays });
            // SetArrangeData is attached to this Continue event, so it is listed before the guard
            // entries. Alignment and then layout mode pages are optional. When neither is
            // supported, CommitSLSBuilder runs and the result page is shown.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, CreateMMSlsSMStates.OnPage5_ArrangeDisplays.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), 
                new List<ActionDelegate> { SetArrangeData });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Continue, Align_OK, null, (int)CreateMMSlsSMStates.OnPage6_AlignDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Continue, LayoutMode_OK, null, (int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { CommitSLSBuilder }, (int)CreateMMSlsSMStates.OnResultPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, CreateMMSlsSMStates.OnPage5_ArrangeDisplays.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            // Back from arrangement walks back through the optional pages in reverse order:
            // rotation, then display selection with re-mapping. If neither applies, the builder is
            // destroyed.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Back, Rotate_OK, null, (int)CreateMMSlsSMStates.OnPage4_RotateDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Back, TooManyDisplays,
                new List<ActionDelegate> { ReMapUnusedDisplays }, (int)CreateMMSlsSMStates.OnPage3_SelectDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, (int)CreateMMSlsSMEvents.Back, null, new List<ActionDelegate> 
                { DestroySLSBuilder }, (int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, null);

            // Waiting state after the builder is destroyed. End clears the layout type.
            // GCValueUpdated returns to page 2 when layouts are already known, and otherwise
            // prepares them and waits.
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), 
                new List<ActionDelegate> { ClearLayoutType });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed.ToString(), (int)CreateMMSlsSMEvents.GCValueUpdated, CreateMMSlsSMEvents.GCValueUpdated.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, (int)CreateMMSlsSMEvents.GCValueUpdated, HaveLayouts, null, (int)CreateMMSlsSMStates.OnPage2_SelectLayout, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed, (int)CreateMMSlsSMEvents.GCValueUpdated, null, new List<ActionDelegate> 
                { PrepareLayoutTypes }, (int)CreateMMSlsSMStates.WaitingForLayouts, null);

            // Unlike pages 3 to 5, End from pages 6 and 7 always destroys the builder. No
            // source-change check is registered on these pages.
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, CreateMMSlsSMStates.OnPage6_AlignDisplays.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, CreateMMSlsSMStates.OnPage6_AlignDisplays.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, CreateMMSlsSMStates.OnPage6_AlignDisplays.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage6_AlignDisplays });
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, CreateMMSlsSMStates.OnPage6_AlignDisplays.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), null);
            // From alignment, Continue goes to the layout mode page when supported and otherwise
            // commits the builder. Back always returns to arrangement.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, (int)CreateMMSlsSMEvents.Continue, LayoutMode_OK, null, (int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, (int)CreateMMSlsSMEvents.Continue, null, new List<ActionDelegate> { CommitSLSBuilder }, (int)CreateMMSlsSMStates.OnResultPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, CreateMMSlsSMStates.OnPage6_AlignDisplays.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage6_AlignDisplays, (int)CreateMMSlsSMEvents.Back, null, null, (int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, null);

            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, CreateMMSlsSMStates.OnPage7_SetLayoutMode.ToString(), (int)CreateMMSlsSMEvents.End, CreateMMSlsSMEvents.End.ToString(), new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, (int)CreateMMSlsSMEvents.End, null, null, (int)CreateMMSlsSMStates.None, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, CreateMMSlsSMStates.OnPage7_SetLayoutMode.ToString(), (int)CreateMMSlsSMEvents.Error, CreateMMSlsSMEvents.Error.ToString(), new List<ActionDelegate> { DestroySLSBuilder });
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, (int)CreateMMSlsSMEvents.Error, null, null, (int)CreateMMSlsSMStates.OnErrorPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, CreateMMSlsSMStates.OnPage7_SetLayoutMode.ToString(), (int)CreateMMSlsSMEvents.GCValueChangesUpdated, CreateMMSlsSMEvents.GCValueChangesUpdated.ToString(),
                new List<ActionDelegate> { RefreshPage7_SetLayoutMode });
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, CreateMMSlsSMStates.OnPage7_SetLayoutMode.ToString(), (int)CreateMMSlsSMEvents.Continue, CreateMMSlsSMEvents.Continue.ToString(), null);
            // Layout mode is the last optional page, so Continue always commits the builder and
            // shows the result.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, (int)CreateMMSlsSMEvents.Continue, null,
                new List<ActionDelegate> { CommitSLSBuilder }, (int)CreateMMSlsSMStates.OnResultPage, null);
            SM_.AddEvent((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, CreateMMSlsSMStates.OnPage7_SetLayoutMode.ToString(), (int)CreateMMSlsSMEvents.Back, CreateMMSlsSMEvents.Back.ToString(), null);
            // Back from layout mode returns to alignment when supported and skips back to
            // arrangement otherwise.
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, (int)CreateMMSlsSMEvents.Back, Align_OK, null, (int)CreateMMSlsSMStates.OnPage6_AlignDisplays, null);
            SM_.AddEventGuard((int)CreateMMSlsSMStates.OnPage7_SetLayoutMode, (int)CreateMMSlsSMEvents.Back, null, null, (int)CreateMMSlsSMStates.OnPage5_ArrangeDisplays, null);

            SM_.SetInitialState((int)CreateMMSlsSMStates.None);
        }

        /// <summary>
        /// Sends one event and logs the old state, event and new state as a single line at error
        /// level, so transitions appear in the log. The page model is told to refresh only when the
        /// state actually changed; events that stay in the same state, such as the wait loops or
        /// refresh events, do not trigger it. A null CurrentModel_ skips the refresh.
        /// </summary>
        private void SendSMEvent(CreateMMSlsSMEvents oneEvent)
        {
            // Captured before sending, because ActivityState is read again after SM_ handles the
            // event to compare the two.
            CreateMMSlsSMStates oldState = ActivityState;
            SM_.SendSMEvent((int)oneEvent);
            LogMessages.LogError(" *** " + oldState.ToString() + " : " + oneEvent.ToString() + " -> " + ActivityState.ToString() + "***");
            if ((oldState != ActivityState) && (CurrentModel_ != null))
            {
                CurrentModel_.RefreshAspectPage();
            }
        }

        /// <summary>
        /// True only when the OS source changed and the last run ended waiting for the builder. The
        /// other two guards below follow the same pattern for the result page and the
        /// builder-destroyed wait. Together they pick which saved state None resumes into.
        /// </summary>
        private bool WaitingSLSBuilderChangedSource()
        {
            bool changed = OSSourceChanged_ && EndedInState_.Equals(CreateMMSlsSMStates.WaitingForSLSBuilder);
            LogMessages.LogError(" *** WaitingSLSBuilderChangedSource: " + changed.ToString() + " ***");
            return changed;
        }
        private bool ResultChangedSource()
        {
            bool changed = OSSourceChanged_ && EndedInState_.Equals(CreateMMSlsSMStates.OnResultPage);
            LogMessages.LogError(" *** ResultChangedSource: " + changed.ToString() + " ***");
            return changed;
        }
        private bool BackToLayoutsChangedSource()
        {
            bool changed = OSSourceChanged_ && EndedInState_.Equals(CreateMMSlsSMStates.WaitingForSLSBuilderDestroyed);
            LogMessages.LogError(" *** BackToLayoutsChangedSource: " + changed.ToString() + " ***");
            return changed;
        }
        /// <summary>
        /// Returns the source-changed flag alone. On End from pages 3 to 5 it decides between
        /// keeping the builder for a later resume and destroying it.
        /// </summary>
        private bool WaitingForSourceChange()
        {
            LogMessages.LogError(" *** WaitingForSourceChange: " + OSSourceChanged_.ToString() + " ***");
            return OSSourceChanged_;
        }

        /// <summary>
        /// True only with exactly one active GPU and exactly one adapter index, and only when that
        /// adapter reports that conversion is currently supported. Any other count, or a lookup
        /// that does not yield an SGraphicsAdapter, gives false and page 0 is skipped.
        /// </summary>
        private bool FreezeSLS_OK()
        {
            bool bRet = false;
            if ((1 == NumberOfActiveGPUs)&&(1==GPUAdapterIndexes.Count))
            {
                SGraphicsAdapter OneGA = IGraphicsCaste_.GetSAdapter(GPUAdapterIndexes[0]) as SGraphicsAdapter;
                if (null != OneGA)
                {
                    bRet = OneGA.DisplaysManagerInfo.SLSCapsInfo.ConvertToSLSSupported.Current;
                }
            }
            return bRet;
        }

        /// <summary>
        /// True with more than one active GPU. With exactly one GPU, it is also true when the
        /// cousin list stored for the first adapter index has more than one entry. For example, one
        /// GPU with two cousins gives true and page 1 is shown. With zero active GPUs the
        /// short-circuit skips the list lookup and the result is false.
        /// </summary>
        private bool ManyDesktops()
        {
            bool bRet = (NumberOfActiveGPUs > 1);
            if ((1 == NumberOfActiveGPUs) &&(1 < GPUCousinAdapterIndexes[GPUAdapterIndexes[0]].Count))
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Reads the freeze choice straight from page 0's model.
        /// </summary>
        private bool DoFreezeSLS()
        {
            return Model0_FreezeSLS_.IsFreezeSLSSelected;
        }
        /// <summary>
        /// Returns whether other desktops must be disabled before layouts are prepared. Include
        /// selected, exclude not enabled and zero enabled cousins gives false, since there is
        /// nothing to disable. In every other case the include selection alone decides.
        /// </summary>
        private bool DoDisableDesktops()
        {
            List<int> CousinsAlreadyEnabled = new List<int>();
            IGraphicsCaste_.GetEnabledCousins(((SAdapter)SGraphicsAdapter_).Index, out CousinsAlreadyEnabled);
            if (Model1_SelectDesktop_.IsIncludeOtherDisplaysSelected && !Model1_SelectDesktop_.IsExcludeOtherDisplaysEnabled && CousinsAlreadyEnabled.Count==0)
            {
                //  There are no other Desktops to exclude, so skip this operation.
                return false;
            }
            return Model1_SelectDesktop_.IsIncludeOtherDisplaysSelected;
        }
        /// <summary>
        /// Polled on each GCValueUpdated while waiting for desktops to be disabled. It stays true
        /// while the adapter still reports any enabled cousin. It returns false when
        /// SGraphicsAdapter_ or IGraphicsCaste_ is null, which lets the wizard move on to layouts.
        /// </summary>
        private bool DesktopsNotYetDisabled()
        {
            bool bRet = false;
            if (null != SGraphicsAdapter_ && null != IGraphicsCaste_)
            {
                List<int> CousinsAlreadyEnabled = new List<int>();
                IGraphicsCaste_.GetEnabledCousins(((SAdapter)SGraphicsAdapter_).Index, out CousinsAlreadyEnabled);
                bRet = CousinsAlreadyEnabled.Count > 0;
            }
            return bRet;
        }

        /// <summary>
        /// Compares the number of available display-mapping operations with the cell count of the
        /// requested grid. For example, a 3 by 2 grid has 6 cells, so 8 available entries give true
        /// and the user must choose displays on page 3, while 6 give false. With no adapter the
        /// result is false.
        /// </summary>
        private bool TooManyDisplays()
        {
            bool bRet = false;
            if (null != SGraphicsAdapter_)
            {
                bRet = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSMapDisplayAvailableOperationList.Current.Count >
                    (SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.X *
                    SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SLSBuilderGrid.Requested.Grid.Y);
            }
            return bRet;
        }
        /// <summary>
        /// True when the builder's supported image mix modes include the 2D rotation transform.
        /// This decides whether page 4 is shown going forward and whether Back returns to it. With
        /// no adapter the result is false.
        /// </summary>
        private bool Rotate_OK()
        {
            bool bRet = false;
            if (null != SGraphicsAdapter_)
            {
                bRet = SGraphicsAdapter_.DisplaysManagerInfo.SLSBuilderInfo.SupportedSLSImageMixModeTypeList.Current.Contains(
                    SLSImageMixModeTypeEnum.RotateTransform2D);
            }
            return bRet;
        }

        #endregion
    }
}
