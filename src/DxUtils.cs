/*
 * Builds Lua view configuration text from a list of per-view dictionaries and a template, and
 * writes a per-view Lua class file from a template. The two static methods share no state and can
 * be called in any order.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace CYLEREL
{
    public class DxUtils
    {
        /****************************************
        * 生成Lua配置文件
        *****************************************/
        public static string CreateLuaConfig(List<Dictionary<string, string>> taskList, string view_def_model)
        {
            string viewDefs = "";
            for (int i = 0; i < taskList.Count; i++)
            {
                Dictionary<string, string> item = taskList[i];
                // Each entry maps the upper-cased name to the name with its first letter
                // capitalised, e.g. viewName "shop" gives SHOP="Shop",; an empty viewName makes
                // Substring throw.
                viewDefs += item["viewName"].ToUpper() + "=\"" + item["viewName"].Substring(0, 1).ToUpper() + item["viewName"].Substring(1) + "\",";
            }
            // Drops the final separator, so an empty task list yields "{}" in the template.
            if (viewDefs.EndsWith(","))
                viewDefs = viewDefs.Substring(0, viewDefs.Length - 1);
            string content = view_def_model;
            content =  content.Replace("{viewDefs}", "{" + viewDefs + "}");
            string viewConfig = "\nVIEW_CONFIG={}\n";
            for (int i = 0; i < taskList.Count; i++)
            {
                Dictionary<string, string> item = taskList[i];
                viewConfig += "VIEW_CONFIG[VIEW." + item["viewName"].ToUpper() + "]={";
                // A key that is missing or set to "NONE" is left out of that view's table.
                if (item.ContainsKey("layerType") && item["layerType"] != "NONE")
                {
                    viewConfig += "layerType=LAYER_TYPE." + item["layerType"] + ",";
                }
                if (item.ContainsKey("viewType") && item["viewType"] != "NONE")
                {
                    viewConfig += "viewType=VIEW_TYPE." + item["viewType"] + ",";
                }
                if (item.ContainsKey("preload") && item["preload"] != "NONE")
                {
                    viewConfig += "preload=" + item["preload"] +",";
                }
                if (item.ContainsKey("toViewDir") && item["toViewDir"] != "NONE")
                {
                    viewConfig += "toViewDir=\"" + item["toViewDir"] + "\",";
                }
                // Removes the last field's comma; a view with no optional fields ends as
                // VIEW_CONFIG[VIEW.X]={}.
                if (viewConfig.EndsWith(","))
                    viewConfig = viewConfig.Substring(0, viewConfig.Length - 1);
                viewConfig += "}\n";
            }
            content += viewConfig;
            return content;
        }


        /* 创建View文件夹
         * 创建View类文件
         */
        public static bool CreateViewFiles(string viewDir, string viewName, string viewModel)
        {
            // For viewName "shop" and viewDir "a", the path is a/ShopView.lua.
            string viewUri = viewDir + "/" + viewName.Substring(0, 1).ToUpper() + viewName.Substring(1) + "View.lua";

            if (!Directory.Exists(viewDir))
                Directory.CreateDirectory(viewDir);

            bool result = false;

            // An existing file is never overwritten; the method then returns false.
            if (!File.Exists(viewUri))
            {
                File.WriteAllText(viewUri, viewModel.Replace("{viewName}", viewName));
                result = true;
            }
            else
                result = false;
            return result;
        }

    }
}
