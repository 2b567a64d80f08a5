/*
 * NUnit tests for TAppPermissionList, run against the real registry. Before each test, SetUp saves
 * the active permission types, calls AddAllPermissionsToRegistry and builds a fresh list. CleanUp
 * then passes the saved types to RestoreActivePermissionList, so each test starts from the same
 * registry state and hands it back afterwards. The tests check the list size, the application name
 * and version, the first default entry, lookup by type and the display names.
 */
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALTENIX.App.Customization {

  [TestFixture]
  [Category("TAppPermissionList")]
  class TAppPermissionListTest {
    /// <summary>
    /// List under test, rebuilt in SetUp after the registry has been filled.
    /// </summary>
    private TAppPermissionList permList;
    /// <summary>
    /// Active permission types as they were before the test, handed back in CleanUp.
    /// </summary>
    private List<TAppPermissionType> origActivePermList;

    [SetUp]
    public void Init() {
      // The snapshot must be taken before permissions are added, or it would already hold the
      // added ones and the restore would keep them.
      origActivePermList = TAppPermissionTools.GetActivePermissionListFromRegistry();
      TAppPermissionTools.AddAllPermissionsToRegistry();
      permList = new TAppPermissionList();
    }

    [TearDown]
    public void CleanUp() {
      TAppPermissionTools.RestoreActivePermissionList(origActivePermList);
      // Rebuilt after the restore so the field no longer holds entries read from the test-time
      // registry.
      permList = new TAppPermissionList();
    }

    [Test]
    public void CheckCanAddAllPermissions() {
      // Repeats the SetUp steps so this test's output reflects a freshly filled registry.
      TAppPermissionTools.AddAllPermissionsToRegistry();
      permList = new TAppPermissionList();
      Console.WriteLine("Permissions available for Testing: ");
      foreach (TAppPermission perm in permList) {
        // Prints one row per entry, with X for active, then the hash, type and display text.
        Console.WriteLine($"- [{(perm.Active ? "X" : " ")}] | {perm.Hash} | [{perm.Type}] {perm.DisplayValue}");
      }
      // Only a lower bound, so adding permission types does not break this test.
      Assert.GreaterOrEqual(permList.Count, 7);
    }

    #region TestApplicationID
    [Test]
    [Description("Check Application ID")]
    public void CheckAppIdExists() {
      Assert.AreEqual(permList.AppName, "ezFIT");
      Assert.AreEqual(permList.AppVersion, "5.0");
    }
    #endregion

    #region TestDefaultPermissionList
    [Test]
    [Description("Check default list of available permissions")]
    public void CheckCreateDefaultList() {
      // The default list is expected to start with dispenser mode, using its localized text from
      // Resources.
      permList.CreateDefaultList();
      Assert.AreEqual(permList.ElementAt(0).DisplayValue, Resources.rsDispenser);
      Assert.AreEqual(permList.ElementAt(0).Type, TAppPermissionType.DispenserMode);
    }
    [Test]
    [Description("Check whether discrete permissions can be created")]
    [TestCase(TAppPermissionType.DevMode)]
    [TestCase(TAppPermissionType.DispenserMode)]
    [TestCase(TAppPermissionType.ExclusiveMode)]
    [TestCase(TAppPermissionType.FactoryBuildMode)]
    [TestCase(TAppPermissionType.FactoryMode)]
    [TestCase(TAppPermissionType.ModuleMode)]
    [TestCase(TAppPermissionType.NewProductPreview)]
    [TestCase(TAppPermissionType.RegionOverride)]
    [TestCase(TAppPermissionType.TemporaryUnlock)]
    public void GetDiscretePermission(TAppPermissionType aPermissionType) {
      // The indexer must return the entry whose Type equals the requested type.
      Assert.AreEqual(permList[aPermissionType].Type, aPermissionType);
    }
    #endregion

    #region TestPermissionNames
    [Test]
    [TestCase(TAppPermissionType.DevMode, ExpectedResult = "Dev Mode")]
    [TestCase(TAppPermissionType.DispenserMode, ExpectedResult = "Dispenser")]
    [TestCase(TAppPermissionType.ExclusiveMode, ExpectedResult = "Exclusive Mode")]
    [TestCase(TAppPermissionType.FactoryBuildMode, ExpectedResult = "Factory Build Mode")]
    [TestCase(TAppPermissionType.FactoryMode, ExpectedResult = "Factory Mode")]
    [TestCase(TAppPermissionType.ModuleMode, ExpectedResult = "Module Mode")]
    [TestCase(TAppPermissionType.NewProductPreview, ExpectedResult = "New Product Preview")]
    [TestCase(TAppPermissionType.RegionOverride, ExpectedResult = "Region Override")]
    [TestCase(TAppPermissionType.TemporaryUnlock, ExpectedResult = "Temporary Unlock")]
    public string GetPermissionName(TAppPermissionType aPermissionType) {
      // Each type maps to a fixed English name, e.g. FactoryBuildMode gives "Factory Build Mode".
      return TAppPermission.GetDisplayValue(aPermissionType);
    }

    [Test]
    [TestCase(TAppPermissionType.Undefined, ExpectedResult = "")]
    public string GetPermissionNameUndefined(TAppPermissionType aPermissionType) {
      // Undefined must give empty text rather than a name.
      return TAppPermission.GetDisplayValue(aPermissionType);
    }
    #endregion
  }

}
