/*
 * Tests TAppPermissionTools against the real registry, with the same SetUp and CleanUp as the list
 * tests. Permission types are snapshotted, all permissions are added, and the snapshot is restored
 * after each test. One test prints every entry and checks that there are enough of them. The other
 * checks that reading a stored value for a permission type gives non-empty text.
 */
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using NUnit.Framework;
using System.Collections.Generic;

namespace JALTENIX.App.Customization {

  [TestFixture]
  class TAppPermissionToolsTest {
    private TAppPermissionList permList;
    private List<TAppPermissionType> origActivePermList;

    [SetUp]
    public void Init() {
      // Must run before AddAllPermissionsToRegistry so the saved types are the ones in place
      // before the test.
      origActivePermList = TAppPermissionTools.GetActivePermissionListFromRegistry();
      TAppPermissionTools.AddAllPermissionsToRegistry();
      permList = new TAppPermissionList();
    }

    [TearDown]
    public void CleanUp() {
      TAppPermissionTools.RestoreActivePermissionList(origActivePermList);
      permList = new TAppPermissionList();
    }

    [Test]
    public void CheckCanAddAllPermissions() {
      TAppPermissionTools.AddAllPermissionsToRegistry();
      permList = new TAppPermissionList();
      System.Console.WriteLine("Permissions available for Testing: ");
      foreach (TAppPermission perm in permList) {
        System.Console.WriteLine($"- [{(perm.Active ? "X" : " ")}] | {perm.Hash} | [{perm.Type}] {perm.DisplayValue}");
      }
      // Lower bound only, matching the same check in the list tests.
      Assert.GreaterOrEqual(permList.Count, 7);
    }

    #region TestPermissionListValues
    [Test]
    [TestCase(TAppPermissionType.DevMode, TCustomCompany.JALTENIX)]
    [TestCase(TAppPermissionType.ExclusiveMode, TCustomCompany.JALTENIX)]
    [TestCase(TAppPermissionType.FactoryMode, TCustomCompany.JALTENIX)]
    [TestCase(TAppPermissionType.ModuleMode, TCustomCompany.JALTENIX)]
    [TestCase(TAppPermissionType.NewProductPreview, TCustomCompany.JALTENIX)]
    [TestCase(TAppPermissionType.TemporaryUnlock, TCustomCompany.JALTENIX)]
    public void TestReadRegistryValue(TAppPermissionType ValueName, TCustomCompany srcCompany = TCustomCompany.JALTENIX) {
      // The value is read for the given type and company under the same application name and
      // version that TAppPermissionList reports, so it depends on the registry having been filled
      // in SetUp.
      string listHash = TAppPermissionTools.ReadRegistryValue(ValueName, srcCompany, "ezFIT", "5.0");
      Assert.That(listHash, Is.Not.Null.And.Not.Empty);
    }
    #endregion
  }
}
