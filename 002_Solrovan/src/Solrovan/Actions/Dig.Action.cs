using System;
using System.Collections.Generic;

namespace Solrovan.Actions
{
	/// <summary>
	/// Interface of a FentetorAction object.
	/// FentetorActions are used to identify event or function on the given object which must be
	/// displayed in some kind (GUI). This can be main menu, context menu or toolbar item.
	/// For example:  all of GUI tools must have the method "Save" each of the object from different plugin.
	/// To make a FentetorAction for each of each object having method Save may look as a huge bit of work.
	/// Interface ActionExtender was developed to solve this problem.
	/// To know more read the IActionExtender description. 
	/// </summary>
    public interface IActionDescription {
		/// <summary>
		/// Unique identifier of the action
		/// </summary>
        string UID { get; }
		/// <summary>
		/// Title of action (will be displayed in menu in future).
		/// </summary>
        string Title { get; }
		/// <summary>
		/// Long description of action (similar to a tooltip).
		/// </summary>
        string LongText { get; }
    }
	/// <summary>
	/// The interface which must be implemented by all items of Action Menu
	/// </summary>
    public interface IAction {
		/// <summary>
		/// Description of action(Title, Description )
		/// </summary>
        IActionDescription Description { get; }
		/// <summary>
		/// Tells if this action is available for current object and current arguments
		/// </summary>
		/// <param name="target">
		/// target object
		/// </param>
		/// <param name="arguments">
		/// object describing list of available arguments and their current values.
		/// </param>
		/// <returns>
		/// true if action is available
		/// </returns>
        bool CanDo(object target, object arguments);
		/// <summary>
		/// Executes action. If arguments is not null then it must correspond to specification of
		/// arguments in this.Description.
		/// </summary>
		/// <param name="target">
		/// target object
		/// </param>
		/// <param name="arguments">
		/// an argument object or null.
		/// </param>
        void Do(object target, object arguments);
    }
	/// <summary>
	/// ActionExtender allows to return a collection of IAction objects for an instance of some type.
	/// For example:  all of GUI tools must have the method "Save" each of the object from different plugin.
	/// To make a FentetorAction for each of each object having method Save may look as a huge bit of work.
	/// Interface ActionExtender was developed to solve this problem.
	/// Here how it works:
	/// Some plugin that is able to find FentetorActions shall subscribe for method [on_plugin_create]IPluginState.OnCreatePlugin[/on_plugin_create]
	/// It will receive an instance of each plugin just created. So it can see if it implements the ActionExtender interface [on_implementation_check]
	/// if the plugin does then it remembers it [remember]. It may also remember some additional information about the plugin:
	/// in which types it is interested, what conditions etc. It is being done in the class-specific way.
	/// When plugins don designing a menu user can ask this plugin which FentetorActions it may provide [available_action_get]In this case
	/// the method "GetActionsFor(object any_object)" is called on each plugin [call_to_the_interfacel]
	/// which is known to be ActionExtender.
	/// The method GetActionsFor may analize the given object and give out a list of DigisActions [action_list]specific for this object.
	/// </summary>
	/// <example>
		/// void call(List Plugins) {
		/// foreach (IPlugin plugin in Plugins) {
		///    IActionExtender extender = plugin as IActionExtender;
		///    if (extender == null) {
		///       continue;
		///       }
		///    IEnumerable<IAction> actions = extender.GetActionsFor(some_object);
		///    // Parts of menu may come from different sources,
		///    // so the first we do here is codification to find which plugin owns the given action
        ///    foreach (IAction curr_action in actions) {
		///       // All 3 quotes are modified to have possibility to understand whiche plugin proved this action
		///       String uid_modified = plugin.UniqueId + "@IAction@" +  curr_action.Description.UID;
		///       String action_type = "IAction";
		///       String title = curr_action.Description.Title;
		///       String long_text = curr_action.Description.LongText;
		///       if (!curr_action.CanDo(some_object, null)) {
		///          continue;
		///       }
		///       MenuItem mi = new MenuItem(curr_action.Description.Title, EH);
		///       mi.Tag = curr_action;
		///       ContextMenu.MenuItems.Add(mi);
		///       }
		///    }
		/// }
		/// void EH(object o, EventArgs e) {
		///    MenuItem mi = (MenuItem)o;
		///    IAction action = mi.Tag as IAction;
		///    if (action == null) {
		///       BasePlugin.DebugLog("This item has no FentetorAction info", EVT_LOG_TYPE.DL_ERROR);
		///       return;
		///       }
		///    // This way of using of actions is simpler than of the same for the other event types:
		///    // since we have an IAction instance now who deals with all the 
		///    // difficulties of handling of its behaviour.
		///    action.Do(null);
		/// 
		/// }
		/// </example>
    public interface IActionExtender {
        IEnumerable<IAction> GetActionsFor(object any_object);
    }
}
