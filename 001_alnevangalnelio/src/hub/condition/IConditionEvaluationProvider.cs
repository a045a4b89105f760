/*
 * Evaluates permission, contact and company conditions to booleans; only the permission check
 * takes entity data, and the provider is disposable.
 */
using System;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.condition {
  public interface IConditionEvaluationProvider: IDisposable {
    bool IsTrue(EntityData entityData, PermissionCondition permissionCondition);
    bool IsTrue(ContactCondition contactCondition);
    bool IsTrue(CompanyCondition companyCondition);
  }
}
