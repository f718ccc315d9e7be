namespace End.EVTANIACore.ResService
{
    /// <summary>
    /// 资源表名，每张表是 Res 目录下的同名 .txt 文件
    /// </summary>
    public static class DBRes
    {
        public const string TB_BuildBianHao = "TB_BuildBianHao";
        public const string TB_BuildList = "TB_BuildList";
        public const string TB_CITY = "TB_CITY";
        public const string TB_KUANGQU = "TB_KUANGQU";
        public const string TB_MINGSHENG = "TB_MINGSHENG";
        public const string TB_QUEST = "TB_QUEST";
        public const string TB_ParamList = "TB_ParamList";
        public const string TB_Guozhang_Geren_Mubiao = "TB_Guozhang_Geren_Mubiao";
    }
}
