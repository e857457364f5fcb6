/*
 * Checks DxUtils through its outputs. CreateLuaConfig is compared against exact Lua text for
 * normal, partial, empty and invalid screen lists. CreateViewFiles is run twice on a fresh
 * temporary folder to confirm that an existing script is left untouched.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Xunit;

namespace CYLEREL
{
    public class DxUtilsTests
    {
        /// <summary>
        /// Reads the arguments as alternating key, value pairs. An odd count throws at pairs[i +
        /// 1], and a repeated key keeps its last value.
        /// </summary>
        static Dictionary<string, string> Screen(params string[] pairs)
        {
            var item = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                item[pairs[i]] = pairs[i + 1];
            return item;
        }

        [Fact]
        public void CreateLuaConfigWritesViewTableAndConfig()
        {
            var tasks = new List<Dictionary<string, string>>
            {
                Screen("viewName", "loginPanel", "layerType", "UI", "viewType", "FULL", "preload", "true", "toViewDir", "login"),
                Screen("viewName", "mainView", "layerType", "POPUP"),
            };
            // The expected text shows upper-cased names as VIEW keys and capitalized names as
            // values, with fields in the order layerType, viewType, preload, toViewDir. The type
            // fields get LAYER_TYPE. and VIEW_TYPE. prefixes, preload stays bare and toViewDir is
            // quoted.
            Assert.Equal("VIEW={LOGINPANEL=\"LoginPanel\",MAINVIEW=\"MainView\"}\nVIEW_CONFIG={}\n"
                + "VIEW_CONFIG[VIEW.LOGINPANEL]={layerType=LAYER_TYPE.UI,viewType=VIEW_TYPE.FULL,preload=true,toViewDir=\"login\"}\n"
                + "VIEW_CONFIG[VIEW.MAINVIEW]={layerType=LAYER_TYPE.POPUP}\n",
                DxUtils.CreateLuaConfig(tasks, "VIEW={viewDefs}"));
        }

        [Fact]
        public void CreateLuaConfigLeavesOutNoneAndMissingFields()
        {
            var tasks = new List<Dictionary<string, string>>
            {
                Screen("viewName", "a", "layerType", "NONE", "preload", "false", "toViewDir", "NONE"),
                Screen("viewName", "b", "viewType", "NONE"),
            };
            // Fields set to NONE or missing are dropped, but preload=false is kept. A screen with
            // nothing left still gets an empty table.
            Assert.EndsWith("VIEW_CONFIG[VIEW.A]={preload=false}\nVIEW_CONFIG[VIEW.B]={}\n",
                DxUtils.CreateLuaConfig(tasks, "VIEW={viewDefs}"));
        }

        [Fact]
        public void CreateLuaConfigGivesEmptyTableForEmptyListAndThrowsOnEmptyName()
        {
            Assert.Equal("VIEW={}\nVIEW_CONFIG={}\n", DxUtils.CreateLuaConfig(new List<Dictionary<string, string>>(), "VIEW={viewDefs}"));
            var tasks = new List<Dictionary<string, string>> { Screen("viewName", "") };
            // An empty list still yields both tables, while an empty viewName is expected to throw
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => DxUtils.CreateLuaConfig(tasks, "VIEW={viewDefs}"));
        }

        [Fact]
        public void CreateViewFilesWritesScriptOnceAndKeepsExistingOne()
        {
            // A fresh GUID folder keeps runs apart. The views subfolder is never created here, so
            // CreateViewFiles must create it.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string viewDir = Path.Combine(root, "views");
            string file = Path.Combine(viewDir, "LoginPanelView.lua");
            Assert.True(DxUtils.CreateViewFiles(viewDir, "loginPanel", "local {viewName} = class(\"{viewName}\")"));
            Assert.Equal("local loginPanel = class(\"loginPanel\")", File.ReadAllText(file));
            // The second call returns false and the file keeps its first content.
            Assert.False(DxUtils.CreateViewFiles(viewDir, "loginPanel", "changed"));
            Assert.Equal("local loginPanel = class(\"loginPanel\")", File.ReadAllText(file));
            Directory.Delete(root, true);
        }
    }
}
