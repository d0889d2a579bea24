-- The in-game screen: the assets it loads and its two scene objects, a crate and a skater.
HiveAssetDataList = {
    { type = "MODEL", file = "Models\\Crate", name = "crate" },
    { type = "SKINNEDMODEL", file = "Models\\Skater", name = "skater" },
    { type = "TEXTURE", file = "Textures\\white", name = "white" },
    { type = "LARVAMATERIAL", file = "Materials\\crateMaterial", name = "crateMaterial" },
    { type = "LARVAMATERIAL", file = "Materials\\skaterMaterial", name = "skaterMaterial" },
    { type = "EFFECT", file = "Effects\\HiveShader", name = "hiveShader" },
    { type = "EFFECT", file = "Effects\\HiveSkinnedShader", name = "hiveSkinnedShader" },
    { type = "SKELETON", file = "Skeletons\\skater", name = "skaterSkeleton" },
    { type = "SKINNEDANIMATIONS", file = "Animations\\skater", name = "skaterAnimations" },
}

HiveSceneGraphDataList = {
    { name = "crate1", type = "UNSKINNED",
      materials = { crate = { Box = { material = "crateMaterial", textures = { DIFFUSE_MAP = "white" } } } } },
    { name = "skater1", type = "SKINNED", skeleton = "skaterSkeleton",
      materials = { skater = { Body = { material = "skaterMaterial", textures = { DIFFUSE_MAP = "white" } } } } },
}
