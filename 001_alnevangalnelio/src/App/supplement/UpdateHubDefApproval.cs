/*
 * Configures a HubDef Approval while a Supplement is applied, adding a Name and two child
 * sections, "Views" and "Step". onPropertiesSet wraps whichever of those children exist in the
 * loaded properties. Otherwise the adders create them through Properties.New on first use and
 * reuse them afterwards. The getters fall back to empty sequences, so they never return null.
 */
namespace alnevan.galnelio.app.supplement;

using alnevan.galnelio;
using alnevan.galnelio.property;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/**
 * UpdateHubDefApproval - configure HubDef Approval during application of a Supplement
 */
public class UpdateHubDefApproval : HubDefApproval
{
   private HubDefApprovalViewCollection _views;
   private HubDefApprovalStepCollection _step;

   public UpdateHubDefApproval() : base("Update")
   { }

   public UpdateHubDefApproval(PropertyCollection properties) : base(properties)
   { }
   public String Name() => Properties.String("Name");

   public HubDefApproval Name(String name)
   {
      Properties.String("Name", name);
      return this;
   }
   public IEnumerable<HubDefApprovalView> Views() => _views ?? Enumerable.Empty<HubDefApprovalView>();

   /// <summary>
   /// The setters return the HubDefApproval type, so a chain continuing after this call sees only
   /// base members.
   /// </summary>
   public HubDefApproval Views(HubDefApprovalView view)
   {
      if (_views == null)
      {
         _views = new HubDefApprovalViewCollection(Properties.New("Views"));
      }
      _views.Add(view);
      return this;
   }

   public IEnumerable<HubDefApprovalStep> Step() => _step ?? Enumerable.Empty<HubDefApprovalStep>();

   public HubDefApproval Step(HubDefApprovalStep step)
   {
      if (_step == null)
      {
         _step = new HubDefApprovalStepCollection(Properties.New("Step"));
      }
      _step.Add(step);
      return this;
   }

   /// <summary>
   /// A missing "Views" or "Step" child leaves its field as it was.
   /// </summary>
   protected override void onPropertiesSet()
   {
      PropertyCollection propertyCollection;

      propertyCollection = Properties.Properties("Views");
      if (propertyCollection != null)
      {
         _views = new HubDefApprovalViewCollection(propertyCollection);
      }

      propertyCollection = Properties.Properties("Step");
      if (propertyCollection != null)
      {
         _step = new HubDefApprovalStepCollection(propertyCollection);
      }
   }
}
